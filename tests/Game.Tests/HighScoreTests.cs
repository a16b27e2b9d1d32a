/*
 * Tests the start screen's highscore panel and the login button against an in-process score server
 * on a loopback port picked in the constructor. The port's URL goes into GAIA_API_URL before any
 * HighScoreService exists, so both the test's and the game's clients reach the same server. Serve
 * starts that server and seeds it through the client, and Until pumps frames while the fetch
 * completes on another thread. Dispose stops the server and clears the variable before the base
 * class removes the prefs file.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Gaia.Api.Models;
using Gaia.Api.Services;
using HighScoreServer;
using UnityEngine;
using Xunit;

// The online highscores through StartScreen and the Button script, against the
// server stand-in run in-process on a free loopback port named by GAIA_API_URL.
public class HighScoreTests : SceneTest {
	readonly string url;
	ScoreServer server;

	public HighScoreTests() {
		// Port 0 lets the OS choose a free port, and stopping the listener at once leaves that
		// port for ScoreServer to bind.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		Environment.SetEnvironmentVariable("GAIA_API_URL", url);
	}

	public override void Dispose() {
		// server stays null when a test never calls Serve.
		if (server != null) server.Stop();
		Environment.SetEnvironmentVariable("GAIA_API_URL", null);
		base.Dispose();
	}

	void Serve(params (string name, int score, string device)[] scores) {
		server = new ScoreServer(url);
		server.Start();
		// Seeding must follow Start because AddHighScore posts to the running server over HTTP.
		foreach (var s in scores)
			new HighScoreService().AddHighScore(new HighScoreModel { Username = s.name, Score = s.score, Device = s.device });
	}

	// Runs frames until the condition holds; the fetch runs on its own thread.
	static void Until(Func<bool> done) {
		// 500 tries with a 10 ms sleep bound the wait to roughly five seconds plus frame time, and
		// the assert below fails the test if the condition never held.
		for (int i = 0; i < 500 && !done(); i++) {
			Thread.Sleep(10);
			Host.Frame();
		}
		Assert.True(done());
	}

	static void Click(string label) {
		Assert.True(Host.Click(label), label);
		Host.Frame(2);
	}

	static StartScreen Open() {
		StartScreen s = new GameObject("start").AddComponent<StartScreen>();
		// One shared 1x1 texture fills every slot because these tests only read label text.
		s.splash = s.bg = s.btn = s.lightOn = s.lightOff = new Texture2D(1, 1);
		Host.Frame();
		return s;
	}

	static string Labels() {
		// Joining labels with spaces lets a whole ranked list match as one substring.
		return string.Join(" ", Host.Drawn.Where(r => r.Kind == "Label").Select(r => r.Text));
	}

	[Fact]
	public void PanelListsMobileScoresHighestFirstWithYourRankAndResetAsks() {
		// Only mobile scores are kept: 12000, 8000 and 5000 in descending order. The player's 6000
		// sits below two of them, so the rank is 3.
		Serve(("ann", 12000, "mobile"), ("bob", 5000, "mobile"), ("cat", 7000, "desktop"), ("dan", 8000, "mobile"));
		PlayerPrefs.SetInt("playerScore", 6000);
		StartScreen s = Open();
		Until(() => s.getHSState == 2);
		Click("Play");
		Click("Highscores");
		Assert.Contains("1. ann 12,000 2. dan 8,000 3. bob 5,000 Your Rank: 3", Labels());
		Assert.DoesNotContain("cat", Labels());

		// Reset only asks. Cancel keeps 6000, and a second Reset click confirms, zeroing both the
		// stored and the in-memory score.
		Click("Reset");
		Assert.True(Host.Shows("Reset Highscore?"));
		Click("Cancel");
		Assert.False(Host.Shows("Reset Highscore?"));
		Assert.Equal(6000, PlayerPrefs.GetInt("playerScore"));
		Click("Reset");
		Click("Reset");
		Assert.Equal(0, PlayerPrefs.GetInt("playerScore"));
		Assert.Equal(0, s.yourHighScore);
	}

	[Fact]
	public void FailedFetchSaysSoAndRetryFetchesAgain() {
		// Nothing listens on the port yet, so this fetch fails.
		PlayerPrefs.SetInt("playerScore", 300);
		StartScreen s = Open();
		// The failure is logged after the state is set.
		Until(() => { lock (Host.Log) return Host.Log.Any(l => l.StartsWith("WebException")); });
		Click("Play");
		Click("Highscores");
		Assert.True(Host.Shows("Unable to get Highscores."));

		// Retry starts a fresh fetch that now reaches the server.
		Serve(("ann", 300, "mobile"));
		Click("Retry");
		Until(() => s.getHSState == 2);
		Host.Frame();
		// A tie takes the better place.
		Assert.Contains("1. ann 300 Your Rank: 1", Labels());
	}

	[Fact]
	public void LoginPrintsTheListTheFirstScoreAndTheAddedOne() {
		new GameObject("button").AddComponent<global::Button>();
		Host.Frame();
		// No server runs yet, so login logs a line starting with "fail ".
		Click("Login");
		Assert.Contains(Host.Log, l => l.StartsWith("fail "));

		Serve(("ann", 300, "mobile"));
		var service = new HighScoreService();
		string list = service.GetHighScores();
		Click("Login");
		// The expected array is built after the click, so GetHighScore(2) finds the entry that
		// Login has just added.
		Assert.Equal(new[] { list, service.GetHighScore(1), service.GetHighScore(2) }, Host.Log.TakeLast(3));
		Assert.Contains("\"Username\":\"User ", Host.Log.Last());
	}

	[Fact]
	public void UnknownIdReachesTheCallerAsNotFound() {
		Serve(("ann", 300, "mobile"));
		// Only one score exists, so id 2 is unknown, and the server's 404 reaches the caller as a
		// WebException carrying the response.
		var e = Assert.Throws<WebException>(() => new HighScoreService().GetHighScore(2));
		Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)e.Response).StatusCode);
	}
}
