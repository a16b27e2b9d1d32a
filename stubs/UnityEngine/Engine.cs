// Stand-in of the Unity engine (a plain replacement, not Unity's code): time, input, screen, application,
// saved preferences, the log and the coroutine yield instructions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		// Fixed per frame; the host sets it.
		public static float deltaTime { get; internal set; } = 0.02f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; internal set; }
	}

	public static class Input {
		public static Gyroscope gyro { get; internal set; } = new Gyroscope();
		public static Compass compass { get; internal set; } = new Compass();
		public static bool GetMouseButton(int button) { return button == 0 && Host.MouseHeld; }
		public static bool GetKeyDown(string name) { return Host.keys.Contains(name); }
	}

	// A sensor reads its default until it is enabled.
	public class Gyroscope {
		public bool enabled;
		public Quaternion attitude { get { return enabled ? Host.GyroAttitude : Quaternion.identity; } }
		public Vector3 gravity { get { return enabled ? Host.GyroGravity : Vector3.zero; } }
	}

	public class Compass {
		public bool enabled;
		public Vector3 rawVector { get { return enabled ? Host.CompassRawVector : Vector3.zero; } }
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

	// There are no scenes: LoadLevel records and logs the level.
	public static class Application {
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static int loadedLevel { get; internal set; } = -1;
		public static void LoadLevel(int index) { loadedLevel = index; Debug.Log("LoadLevel " + index); }
		public static void Quit() { Host.QuitRequested = true; Debug.Log("Quit"); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	// Ints kept in a plain text file (key=value lines), written on each change. The file is named by the
	// setting UNITY_PLAYERPREFS, default PlayerPrefs.txt in the working folder.
	public static class PlayerPrefs {
		static Dictionary<string, int> values;
		static string Path { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		internal static void Load() {
			values = new Dictionary<string, int>();
			if (!File.Exists(Path)) return;
			foreach (string line in File.ReadAllLines(Path)) {
				int i = line.LastIndexOf('=');
				if (i > 0) values[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
			}
		}

		static Dictionary<string, int> Values { get { if (values == null) Load(); return values; } }

		public static int GetInt(string key, int defaultValue = 0) { int v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void Save() { File.WriteAllLines(Path, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	// Each line goes to standard output and to Host.Log.
	public static class Debug {
		public static void Log(object message) { Host.Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Write("Error: " + message); }
		public static void LogException(Exception exception) { Host.Write(exception.GetType().Name + ": " + exception.Message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
