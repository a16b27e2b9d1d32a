// Stands in for the game's highscore server: the scores are kept in memory only.
// GET highscores[?device=X] (highest first), GET highscores/{id}, POST highscores.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace HighScoreServer {
	/// <summary>
	/// One stored score, written with the same property names as the game's model.
	/// </summary>
	public class StoredScore {
		public int? Id { get; set; }
		public string Username { get; set; }
		public int Score { get; set; }
		public string Device { get; set; }
	}

	/// <summary>
	/// The server, usable in-process: new ScoreServer(url).Start() ... Stop().
	/// </summary>
	public class ScoreServer {
		readonly HttpListener listener = new HttpListener();
		readonly string basePath;
		readonly List<StoredScore> scores = new List<StoredScore>();
		int nextId = 1;

		public ScoreServer(string url) {
			if (!url.EndsWith("/")) {
				url += "/";
			}
			listener.Prefixes.Add(url);
			basePath = new Uri(url).AbsolutePath;
		}

		public void Start() {
			listener.Start();
			Thread thread = new Thread(Listen);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop() {
			listener.Close();
		}

		void Listen() {
			while (true) {
				HttpListenerContext context;
				try {
					context = listener.GetContext();
				} catch (Exception) {
					return; // stopped
				}
				ThreadPool.QueueUserWorkItem(_ => {
					try {
						Handle(context);
					} catch (Exception) {
						// A client that went away (or a Stop) must not end the process.
					}
				});
			}
		}

		void Handle(HttpListenerContext context) {
			HttpListenerRequest request = context.Request;
			string path = request.Url.AbsolutePath.Substring(basePath.Length);
			int status = 404;
			object answer = null;
			lock (scores) {
				if (request.HttpMethod == "GET" && path == "highscores") {
					string device = request.QueryString["device"];
					status = 200;
					answer = scores.Where(s => device == null || s.Device == device)
						.OrderByDescending(s => s.Score).ToList();
				} else if (request.HttpMethod == "GET" && path.StartsWith("highscores/")) {
					int id;
					if (int.TryParse(path.Substring("highscores/".Length), out id)) {
						answer = scores.FirstOrDefault(s => s.Id == id);
						status = answer == null ? 404 : 200;
					}
				} else if (request.HttpMethod == "POST" && path == "highscores") {
					StoredScore score = Read(request);
					status = 400;
					if (score != null) {
						score.Id = nextId++;
						scores.Add(score);
						status = 200;
						answer = score;
					}
				}
			}
			Answer(context.Response, status, answer);
		}

		static StoredScore Read(HttpListenerRequest request) {
			try {
				using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8)) {
					return JsonSerializer.Deserialize<StoredScore>(reader.ReadToEnd());
				}
			} catch (JsonException) {
				return null;
			}
		}

		static void Answer(HttpListenerResponse response, int status, object answer) {
			response.StatusCode = status;
			byte[] data = Encoding.UTF8.GetBytes(answer == null ? "" : JsonSerializer.Serialize(answer));
			if (answer != null) {
				response.ContentType = "application/json; charset=utf-8";
			}
			response.ContentLength64 = data.Length;
			response.OutputStream.Write(data, 0, data.Length);
			response.Close();
		}
	}

	public static class Program {
		public static void Main() {
			string url = Environment.GetEnvironmentVariable("GAIA_API_URL");
			if (string.IsNullOrEmpty(url)) {
				url = "http://localhost:5080/";
			}
			new ScoreServer(url).Start();
			Console.WriteLine("Highscore server listening on " + url);
			// Wait until killed; stdin is not read, so running in the background works.
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
