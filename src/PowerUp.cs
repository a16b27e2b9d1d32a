using UnityEngine;

public class PowerUp : MonoBehaviour {
	// a public list of power up types	
	[System.Serializable]
	public enum type {Points,Health};
	// the power up type - can be modified in inspector
	public type powerupType;
	public int powerUpValue;
	public int health = 100;
	bool dead = false;

	public void takeHit(int damage) {
		health -= damage;

		// only the first hit at no health applies the effect
		if (health <= 0 && dead == false) {
			dead = true;
			// call death method
			Death();
		}
	}

	void Death() 
	{
		// when this power up is destroyed it applies the effect of the specified type
		if (powerupType == type.Points) {
			// adds points equal to the value set in the insepctor
			GameObject.FindGameObjectWithTag("ScoreController").GetComponent<ScoreController>().addScore(powerUpValue);
		}
		else if (powerupType == type.Health) {
			// heals the player depending on the value set in the inspector
			// the player's max health, raised by armour as in PlayerHealth
			int maxHealth = (int)(100f * GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PlayerHealth>().armorUpgrade);
			if (GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PlayerHealth>().health + powerUpValue >=maxHealth) {
				// ensures health does not exceed the max after health pickup is applied	
				GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PlayerHealth>().health = maxHealth;
			} else {
				// heals the player by the power up value ammount interactively
				GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PlayerHealth>().health += powerUpValue;
			}
		}

		// the object goes at the end of the frame, after its effect
		Destroy(gameObject);
	}
}
