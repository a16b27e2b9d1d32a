using UnityEngine;
using System.Collections;

public class PropellerScript : MonoBehaviour {
	// this script is attached to game objects which rotate (mainly propellers)
	// makes a propeller spin faster 
	IEnumerator Flasher() {
		while (gameObject.activeSelf) {
			// Each tick adds a 90 degree jump on top of the smooth spin in Update; ticks are tied
			// to frames, so at most one jump per frame.
			yield return new WaitForSeconds(0.01f);
			// rotates the object
			transform.Rotate(0,0,90);
		}
	}
	void Start () {
		// starts a coroutine that rotates the object
		StartCoroutine("Flasher");
	}
	void Update () {
		// object's speed is set here
		transform.Rotate(0,0,500 * Time.deltaTime);
	}
}
