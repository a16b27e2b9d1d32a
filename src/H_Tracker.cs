/*
 * Eases the object's rotation toward the camera's horizontal heading and uses the turn speed to
 * drive a sound.
 */
using UnityEngine;

public class H_Tracker : MonoBehaviour {

	Transform cam;
	
	AudioSource sound;
	
	void Awake(){
		cam = Camera.mainCamera.transform;
		sound = GetComponent<AudioSource>();
	}


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 camOrient = new Vector3(cam.forward.x, 0, cam.forward.z);
		Quaternion lookRot = Quaternion.LookRotation(camOrient);
		
		// Degrees divided by frame time gives degrees per second; above 3 the sound plays at 0.05
		// volume with pitch rising 0.002 per 100°/s, otherwise it fades by 1 per second.
		float agulardelta = Quaternion.Angle(transform.rotation,lookRot) / Time.deltaTime;
		
		if(agulardelta > 3f)
		{
			sound.volume = .05f;
			sound.pitch = 1 + agulardelta * .00002f;
		}
		else{
			sound.volume -= 1f * Time.deltaTime;
		}
		
		// At 60 fps the factor is about 0.08, closing roughly 8% of the remaining angle each
		// frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, lookRot, 5f * Time.deltaTime);
		
		
	}
}
