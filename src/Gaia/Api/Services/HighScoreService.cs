using System;
using System.IO;
using System.Net;
using System.Text;
using Gaia.Api.Models;

namespace Gaia.Api.Services {
	/// <summary>
	/// Client of the online highscore table. The base address is read from GAIA_API_URL when the
	/// service is made. Each call returns the response body; a WebException passes to the caller.
	/// </summary>
	public class HighScoreService : IHighScoreService {
		const string DefaultUrl = "http://localhost:5080/";

		readonly IHttpService httpService = new HttpService();
		readonly ISerializationService serializationService = new SerializationService();
		readonly Uri baseUri;

		public HighScoreService() {
			string url = Environment.GetEnvironmentVariable("GAIA_API_URL");
			if (string.IsNullOrEmpty(url)) {
				url = DefaultUrl;
			}
			// Without the trailing slash the last path segment would be replaced by the route.
			if (!url.EndsWith("/")) {
				url += "/";
			}
			baseUri = new Uri(url);
		}

		public string GetHighScores() {
			return Send("GET", "highscores", null);
		}

		public string GetHighScores(string device) {
			return Send("GET", "highscores?device=" + Uri.EscapeDataString(device), null);
		}

		public string GetHighScore(int? highScoreId) {
			// A null id asks for "highscores/", which the server answers with 404.
			return Send("GET", "highscores/" + highScoreId, null);
		}

		public string AddHighScore(IHighScoreModel model) {
			return Send("POST", "highscores", serializationService.SerializeHighScoreModel(model));
		}

		string Send(string method, string path, string body) {
			HttpConfiguration config = new HttpConfiguration();
			config.Uri = new Uri(baseUri, path);
			config.Method = method;
			config.UserAgent = "Gaia.Api";
			if (body != null) {
				config.ContentType = "application/json";
				config.ContentLength = Encoding.UTF8.GetByteCount(body);
			}
			using (HttpWebResponse response = httpService.Request(body, config))
			using (StreamReader reader = new StreamReader(response.GetResponseStream())) {
				return reader.ReadToEnd();
			}
		}
	}
}
