using UnityEngine;

public class PlaneCollision : MonoBehaviour {
	public int health = 30;
	// points given to the player when the plane goes down
	public int points = 100;
	bool dead = false;

	// called by shellCollision for a direct hit and for area damage
	public void hit(int damage) {
		// hits after the killing one change nothing
		if (dead) {
			return;
		}
		health -= damage;
		// let the pilot dodge
		plane p = GetComponent<plane>();
		BomberScript b = GetComponent<BomberScript>();
		if (p) {
			p.UnderFire();
		}
		else if (b) {
			b.UnderFire();
		}
		if (health <= 0) {
			dead = true;
			GameObject.FindGameObjectWithTag("ScoreController").GetComponent<ScoreController>().addScore(points);
			Destroy(gameObject);
		}
	}
}
