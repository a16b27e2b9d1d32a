// The host's part: makes the start screen's object as the level-0 scene would (blank placeholder
// textures, one placeholder storyboard and story text), runs frames and takes typed commands:
//   click LABEL | click X Y | key NAME | wait [SECONDS] | quit
// After each command it prints what the GUI drew; the scripts' log lines print as they come.
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

class Program {
	static void Main() {
		Host.Reset();
		Texture blank = new Texture2D(1, 1);
		StartScreen start = new GameObject("StartScreen").AddComponent<StartScreen>();
		start.splash = start.bg = start.btn = start.lightOn = start.lightOff = blank;
		start.storyBoards = new Texture[] { blank };
		start.storyStrings = new[] { "Placeholder story: the squadron takes off at dawn." };
		Host.Frame(2);
		Show();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2);
			string rest = words.Length > 1 ? words[1] : "";
			string[] xy = rest.Split(' ');
			float x, y;
			switch (words[0]) {
			case "click":
				if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
					Host.Click(x, y);
				else if (!Host.Click(rest)) {
					Console.WriteLine("no button \"" + rest + "\"");
					continue;
				}
				// One frame answers the click, the next draws the new state.
				Host.Frame(2);
				break;
			case "key":
				Host.PressKey(rest);
				Host.Frame(2);
				break;
			case "wait":
				// Real time passes too, so the highscore fetch on its thread can finish.
				float seconds = rest == "" ? 1f : float.Parse(rest, CultureInfo.InvariantCulture);
				for (float t = 0; t < seconds; t += Time.deltaTime) {
					Host.Frame();
					Thread.Sleep((int)(Time.deltaTime * 1000));
				}
				break;
			case "quit":
				return;
			default:
				Console.WriteLine("commands: click LABEL | click X Y | key NAME | wait [SECONDS] | quit");
				continue;
			}
			if (!Host.QuitRequested) Show();
		}
	}

	static void Show() {
		foreach (GUIRecord r in Host.Drawn)
			if (r.Kind != "Texture") Console.WriteLine("  " + r);
	}
}
