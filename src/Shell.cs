using UnityEngine;

public class Shell : MonoBehaviour {
	// units per second, raised by the velocity upgrade in Shooter
	public float speed = 100f;

	void Update () {
		// fly along the shell's own z
		transform.Translate(0, 0, speed * Time.deltaTime, Space.Self);
	}
}
