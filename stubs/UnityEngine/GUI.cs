// Stand-in of the Unity engine (a plain replacement, not Unity's code): the immediate-mode GUI.
// Nothing is rendered: each control is recorded with its text and screen rectangle (through GUI.matrix)
// for the host to read, and a Button answers a click the host made.
using System.Collections.Generic;

namespace UnityEngine {
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static Color contentColor = Color.white;
		public static GUISkin skin;

		internal static void Begin() {
			matrix = Matrix4x4.identity;
			color = contentColor = Color.white;
			skin = null;
		}

		public static bool Button(Rect position, string text) { return Host.Draw("Button", text, position, null, default(Rect)); }
		public static void Label(Rect position, string text) { Host.Draw("Label", text, position, null, default(Rect)); }
		public static void DrawTexture(Rect position, Texture image) { Host.Draw("Texture", null, position, image, new Rect(0, 0, 1, 1)); }
		/// <summary>
		/// The scale mode is ignored in this stub, so the texture is recorded over the whole
		/// rectangle; Unity fits, crops or stretches it by the mode.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { Host.Draw("Texture", null, position, image, texCoords); }
	}

	public static class GUIUtility {
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) {
			Vector3 p = new Vector3(pivot.x, pivot.y, 0);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.identity, Vector3.one) * Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scale.x, scale.y, 1))
				* Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}

	public sealed class GUILayoutOption {
		internal float? width, height;
	}

	// Stacks controls down a vertical group or across a horizontal one; a control is 20 high and as
	// wide as its group unless an option says otherwise.
	public static class GUILayout {
		class Group { public float x, y, width, usedWidth, usedHeight; public bool horizontal; }
		static Stack<Group> groups = new Stack<Group>();

		static Group Top { get { return groups.Count > 0 ? groups.Peek() : new Group { width = Screen.width }; } }

		static Rect Next(float w, float h) {
			Group g = Top;
			Rect r = new Rect(g.x, g.y, w, h);
			if (g.horizontal) { g.x += w; g.usedWidth += w; g.usedHeight = Mathf.Max(g.usedHeight, h); }
			else { g.y += h; g.usedHeight += h; g.usedWidth = Mathf.Max(g.usedWidth, w); }
			return r;
		}

		static Rect Next(GUILayoutOption[] options) {
			float? w = null, h = null;
			foreach (GUILayoutOption o in options) { w = o.width ?? w; h = o.height ?? h; }
			return Next(w ?? Top.width, h ?? 20f);
		}

		static void Begin(bool horizontal) {
			Group p = Top;
			groups.Push(new Group { x = p.x, y = p.y, width = p.width, horizontal = horizontal });
		}

		static void End() {
			Group g = groups.Pop();
			Next(g.usedWidth, g.usedHeight);
		}

		public static void BeginArea(Rect screenRect) { groups.Push(new Group { x = screenRect.x, y = screenRect.y, width = screenRect.width }); }
		public static void BeginArea(Rect screenRect, string text) { BeginArea(screenRect); }
		public static void EndArea() { groups.Pop(); }
		/// <summary>
		/// This stub ignores a group's width and height options, unlike Unity, which sizes the
		/// group by them.
		/// </summary>
		public static void BeginVertical(params GUILayoutOption[] options) { Begin(false); }
		public static void EndVertical() { End(); }
		public static void BeginHorizontal(params GUILayoutOption[] options) { Begin(true); }
		public static void EndHorizontal() { End(); }
		/// <summary>
		/// The position comes back unchanged, while Unity returns it moved by the user's scrolling.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { Begin(false); return scrollPosition; }
		public static void EndScrollView() { End(); }
		public static void Label(string text, params GUILayoutOption[] options) { Host.Draw("Label", text, Next(options), null, default(Rect)); }
		public static void Box(string text, params GUILayoutOption[] options) { Host.Draw("Box", text, Next(options), null, default(Rect)); }
		public static void Space(float pixels) { if (Top.horizontal) Next(pixels, 0); else Next(0, pixels); }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption { width = width }; }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption { height = height }; }

		internal static void Reset() { groups.Clear(); }
	}
}
