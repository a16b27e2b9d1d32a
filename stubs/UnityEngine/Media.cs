// Stand-in of the Unity engine (a plain replacement, not Unity's code): textures, the webcam, sound,
// cameras, colliders and skins. Nothing is rendered or played; each keeps the state the scripts set.
namespace UnityEngine {
	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public struct WebCamDevice {
		public string name { get; internal set; }
	}

	// One stand-in camera; Play and Stop set isPlaying.
	public class WebCamTexture : Texture {
		public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Stand-in camera" } }; } }
		public bool isPlaying { get; private set; }
		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS) {
			width = requestedWidth;
			height = requestedHeight;
		}
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class GUITexture : Behaviour {
		public Texture texture;
	}

	// Records Play, volume and pitch.
	public class AudioSource : Behaviour {
		public float volume = 1f;
		public float pitch = 1f;
		public int playCount;
		public bool isPlaying { get { return playCount > 0; } }
		public void Play() { playCount++; }
	}

	public class Collider : Component { }

	public class Camera : Behaviour {
		// The camera on the object tagged "MainCamera".
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g is null ? null : g.GetComponent<Camera>();
			}
		}
		public static Camera mainCamera { get { return main; } }
	}

	public class GUISkin : Object { }
}
