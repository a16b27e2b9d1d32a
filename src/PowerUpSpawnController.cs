using UnityEngine;
using System.Collections;

public class PowerUpSpawnController : MonoBehaviour {
	// array of powerups
	public Transform[] PowerUps;
	// time controlling spawning of powerups
	public int delay = 20;
	// constantly spawns powerups and modifies the delay 
	IEnumerator spawn() {
		// yields based on previous delay
		yield return new WaitForSeconds(delay);
		// generates a random delay
		delay = Random.Range(20,40);
		// generates a random index
		int rnd = Random.Range(0,PowerUps.Length);
		// instantiates the powerup in the range of index
		Instantiate(PowerUps[rnd], new Vector3(0,0,0),Quaternion.Euler(new Vector3(0,Random.Range(0,360),0)));
		// recalls the function
		StartCoroutine("spawn");
	}
	void Start () {
		StartCoroutine("spawn");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
