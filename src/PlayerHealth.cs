using UnityEngine;
using System.Collections;

public class PlayerHealth : MonoBehaviour {
	// give the player a red vign feedback when it's hit
	public Texture2D redmist;
	public float alpha;
	// max health of the player
	public int health = 100;
	// a visual representation of the player's health
	public BarGraph graph;
	// defines if the player is dead or not
	private bool dead = false;
	public float difficultyMultiplyer = 1f;
	public float armorUpgrade;
	// fades the red vig after it's hit
	IEnumerator RedMistDescend() {
		alpha = 1f;
		yield return null;
		while (alpha > 0f) {
			alpha -= 0.4f * Time.deltaTime;
			yield return null;
		}
	}
	void OnGUI() {
		// draws the red vign with the current fade value
		Color thisColor = GUI.color;
		thisColor.a = alpha;
		GUI.color = thisColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), redmist);
		// set the bar graph's value
		graph.propertyValue = health / (100f * armorUpgrade);
	}
	// function to deduct health
	public void Hit(int val) {
		// Damage is scaled by difficulty before truncation, e.g. val 15 at difficulty 2 removes
		// 30.
		health -= (int)(val * difficultyMultiplyer);
		// Each hit restarts the fade at full alpha; overlapping coroutines each subtract, so
		// repeated hits fade faster.
		StartCoroutine(RedMistDescend());
	}
	void Start () {
		// get the difficulty multiplyer
		difficultyMultiplyer = PlayerPrefs.GetInt("Difficulty", 1);
		armorUpgrade = PlayerPrefs.GetInt("UpgradeArmor", 0) * 0.2f + 1f;
		// Armour raises starting health, e.g. two armour upgrades give 1.4 times 100, which is
		// 140.
		health = (int)(health * armorUpgrade);
	}
	void Update () {
		// if the players health decreases / is equal to 0 call the end game function
		if (health <= 0 && dead == false) {
			dead = true;
			// The dead flag makes EndGame run only once even though health stays at or below zero
			// every frame.
			GameObject.FindGameObjectWithTag("ScoreController").GetComponent<InGameMenus>().EndGame();
		}
	}
}
