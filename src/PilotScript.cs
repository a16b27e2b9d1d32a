using UnityEngine;

public class PilotScript : MonoBehaviour {
	// the point to fly at, set every frame by plane or BomberScript
	public Vector3 target;
	// forward speed in units per second
	public float speed = 20f;
	// how fast the plane turns toward the target
	public float turnRate = 2f;

	void Update () {
		Vector3 heading = target - transform.position;
		// turn toward the target a little each frame
		if (heading != Vector3.zero) {
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(heading), turnRate * Time.deltaTime);
		}
		// always fly forward
		transform.Translate(0, 0, speed * Time.deltaTime, Space.Self);
	}
}
