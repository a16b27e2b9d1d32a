// Stand-in of the Unity engine: the host side, which is not Unity API. The example, the tests and any run
// use it to run the scene frame by frame, set input, click a screen point and read what the GUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// One control drawn in the last frame, with its rectangle on the screen.
	public class GUIRecord {
		public string Kind;
		public string Text;
		public Rect Rect;
		public Texture Texture;
		public Rect TexCoords;
		public override string ToString() { return Kind + " " + Rect + (Text == null ? "" : " \"" + Text + "\""); }
	}

	public static class Host {
		class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public float until; public int frame; }

		internal static List<GameObject> scene = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static List<Object> doomed = new List<Object>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static HashSet<string> keys = new HashSet<string>();
		static HashSet<string> nextKeys = new HashSet<string>();
		static Vector2? click, nextClick;

		public static List<GUIRecord> Drawn = new List<GUIRecord>();
		public static List<string> Log = new List<string>();
		public static bool MouseHeld;
		public static bool QuitRequested;
		public static Quaternion GyroAttitude = Quaternion.identity;
		public static Vector3 GyroGravity;
		public static Vector3 CompassRawVector;

		public static float DeltaTime {
			get { return Time.deltaTime; }
			set { Time.deltaTime = value; Time.fixedDeltaTime = value; }
		}

		// Empties the scene and clears time, input, the log and the GUI; PlayerPrefs are read again from their file.
		public static void Reset() {
			scene.Clear();
			routines.Clear();
			doomed.Clear();
			Drawn = new List<GUIRecord>();
			lock (Log) Log.Clear();
			keys.Clear();
			nextKeys.Clear();
			click = nextClick = null;
			MouseHeld = QuitRequested = false;
			GyroAttitude = Quaternion.identity;
			GyroGravity = CompassRawVector = Vector3.zero;
			Input.gyro = new Gyroscope();
			Input.compass = new Compass();
			Time.time = 0;
			Time.frameCount = 0;
			DeltaTime = 0.02f;
			Application.loadedLevel = -1;
			Application.platform = RuntimePlatform.Android;
			PlayerPrefs.Load();
		}

		// The key counts as pressed in the next frame.
		public static void PressKey(string name) { nextKeys.Add(name); }

		// The next frame's Button under this screen point returns true.
		public static void Click(float x, float y) { nextClick = new Vector2(x, y); }

		// Clicks the middle of the last drawn button with this text; false if none was drawn.
		public static bool Click(string label) {
			GUIRecord b = Drawn.LastOrDefault(r => r.Kind == "Button" && r.Text == label);
			if (b == null) return false;
			Click(b.Rect.center.x, b.Rect.center.y);
			return true;
		}

		public static bool Shows(string text) { return Drawn.Any(r => r.Text == text); }

		public static void Frame(int count = 1) {
			for (int i = 0; i < count; i++) RunFrame();
		}

		public static void Seconds(float seconds) {
			float end = Time.time + seconds;
			while (Time.time + 1e-4f < end) RunFrame();
		}

		static void RunFrame() {
			keys = nextKeys;
			nextKeys = new HashSet<string>();
			click = nextClick;
			nextClick = null;
			foreach (Component c in Live())
				if (Runs(c) && !c.started) { c.started = true; Invoke(c, "Start", null); }
			SendLive("FixedUpdate");
			SendLive("Update");
			Resume(false);
			Drawn = new List<GUIRecord>();
			GUI.Begin();
			GUILayout.Reset();
			SendLive("OnGUI");
			click = null;
			Resume(true);
			DestroyDoomed();
			Time.time += Time.deltaTime;
			Time.frameCount++;
		}

		static List<Component> Live() {
			return scene.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.ToArray()).ToList();
		}

		static bool Runs(Component c) {
			return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
		}

		static void SendLive(string message) {
			foreach (Component c in Live())
				if (c.started && Runs(c)) Invoke(c, message, null);
		}

		internal static void SendAll(GameObject g, string message) {
			foreach (Component c in g.components.ToArray())
				if (!(c is Behaviour b) || b.enabled) Invoke(c, message, null);
		}

		// Calls a method of the component by name (public or not), with the argument if it takes one.
		internal static object Invoke(Component c, string name, object arg) {
			MethodInfo m;
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
			return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Awake runs once for each component of an active object, when it is added or the object activates.
		internal static void Wake(GameObject g) {
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (!c.awoken) { c.awoken = true; Invoke(c, "Awake", null); }
			foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
		}

		// Runs the coroutine up to its first yield.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r) {
			r.frame = Time.frameCount;
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			r.wait = r.body.Current;
			if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
		}

		// null or 0: next frame; WaitForSeconds: game time; WaitForEndOfFrame: after OnGUI.
		static void Resume(bool endOfFrame) {
			foreach (Routine r in routines.ToArray()) {
				if (!routines.Contains(r)) continue;
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (endOfFrame != r.wait is WaitForEndOfFrame) continue;
				if (!endOfFrame && (r.frame == Time.frameCount || r.wait is WaitForSeconds && Time.time + 1e-4f < r.until)) continue;
				Step(r);
			}
		}

		internal static void Destroy(Object obj) {
			if (obj is GameObject || obj is Component) doomed.Add(obj);
		}

		static void DestroyDoomed() {
			while (doomed.Count > 0) {
				Object o = doomed[0];
				doomed.RemoveAt(0);
				if (o.destroyed) continue;
				if (o is GameObject g) Remove(g);
				else {
					Component c = (Component)o;
					End(c);
					c.gameObject.components.Remove(c);
				}
			}
		}

		static void Remove(GameObject g) {
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
			foreach (Component c in g.components.ToArray()) End(c);
			g.destroyed = true;
			g.transform.SetParent(null);
			scene.Remove(g);
		}

		static void End(Component c) {
			if (c.awoken && Runs(c)) Invoke(c, "OnDisable", null);
			if (c.awoken) Invoke(c, "OnDestroy", null);
			c.destroyed = true;
		}

		// Copies the object with its children and its components' fields; references to the original's own
		// objects and components point at the copy's. The copy is active and awake.
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Clone(source, map, null);
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
			copy.active = true;
			Wake(copy);
			return (Object)map[original];
		}

		static GameObject Clone(GameObject source, Dictionary<object, object> map, Transform parent) {
			var g = new GameObject(parent is null ? source.name + "(Clone)" : source.name);
			g.tag = source.tag;
			g.active = source.active;
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			g.transform.SetParent(parent);
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = g.Add(c.GetType(), false);
			foreach (Transform child in source.transform.children) Clone(child.gameObject, map, g.transform);
			return g;
		}

		static void CopyFields(Component source, object target, Dictionary<object, object> map) {
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(source);
					if (v is Array a) {
						Array b = (Array)a.Clone();
						for (int i = 0; i < b.Length; i++)
							if (b.GetValue(i) != null && map.TryGetValue(b.GetValue(i), out object m)) b.SetValue(m, i);
						v = b;
					}
					else if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
					f.SetValue(target, v);
				}
		}

		// Records a control through GUI.matrix; a Button under this frame's click returns true, once.
		internal static bool Draw(string kind, string text, Rect r, Texture texture, Rect texCoords) {
			Vector3 a = GUI.matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0));
			Vector3 b = GUI.matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
			Rect screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			Drawn.Add(new GUIRecord { Kind = kind, Text = text, Rect = screen, Texture = texture, TexCoords = texCoords });
			if (kind != "Button" || click == null || !screen.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		internal static void Write(string line) {
			lock (Log) Log.Add(line);
			Console.WriteLine(line);
		}
	}
}
