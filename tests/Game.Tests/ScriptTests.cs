/*
 * Tests the small in-game scripts one at a time. Each test builds objects with Make or
 * AddComponent, runs Host frames, and then checks transforms, sounds, textures or drawn
 * rectangles. The frame step is 0.02 s, since ten frames make the 0.2 s of fall in the ball test.
 * Rotations are compared with a tolerance because they build up over many frames.
 */
using UnityEngine;
using Xunit;

// The small in-game scripts.
public class ScriptTests : SceneTest {
	/// <summary>
	/// Half a degree of slack absorbs float drift, and the actual rotation is printed when the
	/// check fails.
	/// </summary>
	static void Near(Quaternion expected, Quaternion actual) { Assert.True(Quaternion.Angle(expected, actual) < 0.5f, actual.ToString()); }

	static Transform MainCamera(Quaternion rotation) {
		// The tag lets scripts that look up the main camera find this one.
		Camera cam = Make<Camera>("MainCamera");
		cam.transform.rotation = rotation;
		return cam.transform;
	}

	[Fact]
	public void TrackersFollowTheCameraWithTheirSound() {
		// The camera pitches to -60 and yaws to 90. The horizontal tracker ends level at yaw 90,
		// and the vertical one ends at local pitch 300, which is -60.
		MainCamera(Quaternion.Euler(-60, 90, 0));
		var h = new GameObject("h");
		AudioSource hSound = h.AddComponent<AudioSource>();
		h.AddComponent<H_Tracker>();
		var v = new GameObject("v");
		AudioSource vSound = v.AddComponent<AudioSource>();
		v.AddComponent<V_Tracker>();
		Host.Frame(2);
		// While the trackers still turn, volume is 0.05 and pitch rises. Once they settle, volume
		// drops below 0.05.
		Assert.Equal(0.05f, hSound.volume);
		Assert.True(hSound.pitch > 1.05f);
		Assert.Equal(0.05f, vSound.volume);
		Assert.True(vSound.pitch > 1.2f);
		Host.Frame(200);
		Near(Quaternion.Euler(0, 90, 0), h.transform.rotation);
		Near(Quaternion.Euler(300, 0, 0), v.transform.localRotation);
		Assert.True(hSound.volume < 0.05f && vSound.volume < 0.05f);
	}

	[Fact]
	public void GyroScriptFollowsTheAttitudeAndShowsTheReadings() {
		// The iPhone platform makes the script show "iOS" alongside the attitude.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Host.GyroAttitude = Quaternion.Euler(10, 20, 30);
		GyroScript2 gyro = Make<GyroScript2>();
		gyro.showinfo = true;
		Host.Frame(2);
		Near(Quaternion.Euler(90, 0, 0) * Host.GyroAttitude * Quaternion.Euler(0, 0, 180), gyro.transform.rotation);
		Assert.True(Host.Shows(Host.GyroAttitude.ToString()) && Host.Shows("iOS"));
	}

	[Fact]
	public void CamTexPlaysTheCameraUntilDestroyed() {
		GUITexture screen = Make<GUITexture>();
		screen.gameObject.AddComponent<CamTex>();
		Host.Frame();
		var tex = (WebCamTexture)screen.texture;
		Assert.True(tex.isPlaying);
		// Destroying the object must stop the webcam texture within the next frame.
		Object.Destroy(screen.gameObject);
		Host.Frame();
		Assert.False(tex.isPlaying);
	}

	[Fact]
	public void PropellerSpinsAndShadowLiesFlatUnderTheHeading() {
		PropellerScript prop = Make<PropellerScript>();
		var parent = new GameObject("plane");
		parent.transform.rotation = Quaternion.Euler(20, 45, 0);
		ShadowScript shadow = Make<ShadowScript>();
		shadow.transform.parent = parent.transform;
		Host.Frame(2);
		// 500 degrees a second over two frames, and one 90 degree flash.
		Assert.Equal(110f, prop.transform.localEulerAngles.z, 1);
		// The parent's 20 degree pitch is dropped, keeping only its 45 degree yaw before the
		// shadow is laid flat.
		Near(Quaternion.Euler(0, 45, 0) * Quaternion.AngleAxis(-90, Vector3.left), shadow.transform.rotation);
	}

	[Fact]
	public void BallFallsSquashesAndRises() {
		BallBounce ball = Make<BallBounce>();
		MegaStretch stretch = ball.gameObject.AddComponent<MegaStretch>();
		MegaModifyObject modifier = ball.gameObject.AddComponent<MegaModifyObject>();
		// 0.2 s of free fall from 1: about half of 9.81 x 0.2^2 lower
		Host.Frame(10);
		// Stepping the fall per frame gives 1 − 9.81 × 0.02² × 55 ≈ 0.784, which rounds to 0.78.
		Assert.Equal(0.78f, ball.py, 2);
		float lowest = 0;
		bool squashedWhileOn = false;
		// The loop runs until the ball moves up and is above ground again, with a 2000-frame cap
		// against a ball that never bounces.
		while (ball.vel <= 0 || ball.py < ball.ground) {
			Host.Frame();
			Assert.True(Time.frameCount < 2000);
			lowest = Mathf.Min(lowest, stretch.amount);
			squashedWhileOn |= stretch.amount < 0 && modifier.enabled;
		}
		Assert.True(lowest < 0 && squashedWhileOn);
		Host.Frame(2);
		// Two frames after the rise, the modifier is off and the transform matches py.
		Assert.False(modifier.enabled);
		Assert.Equal(ball.py, ball.transform.position.y);
	}

	[Fact]
	public void BarGraphWindowFollowsTheValue() {
		BarGraph bar = Make<BarGraph>();
		bar.barTexture = new Texture2D(1024, 32);
		bar.barSurround = new Texture2D(520, 40);
		bar.propertyValue = 0.25f;
		Host.Frame();
		// The window offset works out as (1 − value) / 2, so 0.25 gives 0.375 and 1 gives 0.
		Assert.Equal(0.375f, Host.Drawn.Find(r => r.Texture == bar.barTexture).TexCoords.x);
		bar.propertyValue = 1f;
		Host.Frame();
		Assert.Equal(0f, Host.Drawn.Find(r => r.Texture == bar.barTexture).TexCoords.x);
	}
}
