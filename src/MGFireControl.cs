using UnityEngine;

public class MGFireControl : MonoBehaviour {
	// set by plane while it dives low enough to shoot
	public bool firing = false;
	// seconds between shots
	public float interval = 0.5f;
	// health each shot takes from the player
	public int damage = 1;
	float wait = 0f;
	PlayerHealth player;

	void Start () {
		// the player's health sits on the main camera
		player = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PlayerHealth>();
	}

	void Update () {
		wait -= Time.deltaTime;
		// the first shot goes at once, then one per interval
		if (firing && wait <= 0f) {
			wait = interval;
			player.Hit(damage);
		}
	}
}
