using UnityEngine;
using System.Collections;

public class ScoreController : MonoBehaviour {
	// players score
	public int playerScore, playerHighScore;
	// players score modifier - used for rage mode and upgrades
	public float scoreGauge;
	public GUISkin mySkin;
	public BarGraph bar;
	public Transform gun;
	public Texture2D rageOverlay;
	public int rageUpgradeVal;
	private Vector3 scale;
	// added after rage to make recovery a loot more tiring for the player
	IEnumerator resetScoreGuage() {
		// Rage lasts 10 seconds plus 2 per cooling upgrade, e.g. 3 upgrades give 16 seconds.
		yield return new WaitForSeconds(10+rageUpgradeVal);
		scoreGauge = 0;
		// Resets the gun to its normal firing interval after the faster rage interval.
		gun.GetComponent<FireControl>().interval = 0.15f;
	}
	// boolean to determine if the ui is to be shown or not
	public bool showScoreValues = true;
	public Transform powerUpSoundObject;
	// constants for scaling the menu
	public float originalWidth = 1280f;
	public float originalHeight = 800f;
	void Start () {
		// Two extra rage seconds per cooling upgrade; a missing key reads as 0.
		rageUpgradeVal = 2 * PlayerPrefs.GetInt("UpgradeCooling");
		// get the bar graph class attached to this class
		bar = gameObject.GetComponent<BarGraph>();
		// if the player has played before, calling getInt should return a value
		if (PlayerPrefs.HasKey("playerScore")) {
			playerHighScore = PlayerPrefs.GetInt("playerScore");
		}
		if (PlayerPrefs.HasKey("LastScore")) {
			// LastScore is cleared each session so it only holds a value once a new high score has
			// been saved.
			PlayerPrefs.DeleteKey("LastScore");
		}
	}
	public void addScore(int num) {
		// adds score and increments the score gauge (takes modifier or rage into account)
		playerScore += (int)(num * (1 + scoreGauge));
		// if the player's current score is larger than their Highscore replace the saved highscore
		if (playerScore > playerHighScore) {
			playerHighScore = playerScore;
			saveHighscore();
		}
		// add score modifier
		scoreGauge += 0.0006f * num;

		// if the score modifier exceeds 100% and it doesn't yet equal 200%, activate rage
		if (scoreGauge > 1 && scoreGauge < 1.8f) {
			// start a coroutine running the ScoreModifierReset method
			StartCoroutine("resetScoreGuage");
			powerUpSoundObject.audio.Play();
			gun.GetComponent<FireControl>().interval = 0.042f;
		}
		// prevent users from gaining 90% score after activating rage
		if (scoreGauge > 1) {
			// Pinning the gauge at 2 marks rage as active; OnGUI and the bound above both test for
			// it.
			scoreGauge = 2;
		}
		// give our score bar a value between 0 and 1
		bar.propertyValue = Mathf.Min(1,scoreGauge);
	}

	void Update() {
		// if the score gauge if less than 100%, decrement by this amount
		if (scoreGauge < 1) {
			// Decay only runs below 1, so the gauge stays at 2 until the reset coroutine clears
			// it.
			scoreGauge -= 0.02f * Time.deltaTime;
		}
		// if score gauge is -ve - set to 0%
		if (scoreGauge < 0) {
			scoreGauge = 0;
		}
		// give our score bar a value between 0 and 1
		bar.propertyValue = Mathf.Min(1,scoreGauge);
	}
	
	// save player score in playerprefs system
	public void saveHighscore() {
		PlayerPrefs.SetInt("playerScore", playerHighScore);
		PlayerPrefs.SetInt("LastScore", playerScore);
	}
	// work out rank
	public void getRank() {
		
	}
	void OnGUI() {
		// scaling..
		
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		
		// Lays out the GUI in 1280 by 800 units and scales them to the real screen size.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		if (showScoreValues) {
			GUI.skin = mySkin;
			Rect scoreRect = new Rect(0,10,500,250);
			scoreRect.center = new Vector2(originalWidth/2 ,scoreRect.center.y);
			// draw rectangles containing score and time
			GUILayout.BeginArea(scoreRect);
			GUILayout.BeginVertical();
			GUILayout.Box("HighScore: " + playerHighScore,GUILayout.Height(30));
			GUILayout.Box("Score: " + playerScore,GUILayout.Height(30));
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		if (scoreGauge == 2) {
			GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),rageOverlay,ScaleMode.StretchToFill);
		}
	}
}
