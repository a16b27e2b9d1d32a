using UnityEngine;

public class V_Tracker : MonoBehaviour {
	Transform cam;
	AudioSource sound;
	// Use this for initialization
	void Awake () {
		// The camera is looked up once, so the weapon keeps following the camera that was main
		// when this object woke.
		cam = Camera.mainCamera.transform;
		sound = gameObject.GetComponent<AudioSource>();
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		float camX = cam.transform.localEulerAngles.x;
		float vX = transform.localRotation.eulerAngles.x;
		// the shortest way round, so 359 and 1 are 2 degrees apart
		float diff = Mathf.DeltaAngle(vX, camX);
		// The weapon eases toward the camera's pitch only when at least one of the two angles is
		// 280 or higher.
		if(!((vX>360)&&(camX>360)))
		{
			if(!((vX<280)&&(camX<280)))
			{

				Quaternion newVVert = Quaternion.Euler(camX,0,0);
					// The Slerp factor of 5*deltaTime closes about 5% of the gap each frame at 100
					// frames per second.
					transform.localRotation = Quaternion.Slerp(transform.localRotation,newVVert,5*Time.deltaTime);
			}
		}
		// A gap of more than 5 degrees sets the movement sound to 0.05, with the pitch
		// rising slightly as the gap grows. Otherwise the volume fades by 0.5 per second.
		if(Mathf.Abs(diff)>5)
		{
			sound.volume=0.05f;
			sound.pitch = 1.2f + Mathf.Abs(diff) *0.00002f;
		}
		else
		{
			sound.volume-=0.5f*Time.deltaTime;
		}
	}
}
