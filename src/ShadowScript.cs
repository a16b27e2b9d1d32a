using UnityEngine;


public class ShadowScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// get the parent for the shadow
		Quaternion shadowRotation = transform.parent.rotation;
		// Zeroing x and z without renormalising leaves a non-unit quaternion, so this keeps only
		// roughly the parent's yaw.
		shadowRotation.z = 0;
		shadowRotation.x = 0;
		// The extra -90 degrees about left lays the shadow flat on the ground.
		transform.rotation = shadowRotation * Quaternion.AngleAxis(-90, Vector3.left);
	}
}
