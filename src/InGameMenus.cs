using UnityEngine;

public class InGameMenus : MonoBehaviour {
	// called by PlayerHealth when the player dies
	public void EndGame() {
		// bank the round's score as money for the upgrades
		int score = GetComponent<ScoreController>().playerScore;
		PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", 0) + score);
		// back to the start screen
		Application.LoadLevel(0);
	}
}
