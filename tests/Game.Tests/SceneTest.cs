using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in holds global state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and its own PlayerPrefs file.
public abstract class SceneTest : IDisposable {
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected SceneTest() {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
		Host.Reset();
	}

	public virtual void Dispose() { File.Delete(prefs); }

	// An active object with one component, as a scene would hold it.
	protected static T Make<T>(string tag = "Untagged") where T : Component {
		var g = new GameObject(typeof(T).Name);
		g.tag = tag;
		return g.AddComponent<T>();
	}
}
