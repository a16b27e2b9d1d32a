using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlaneGenV2 : MonoBehaviour {
	// one of many planes
	public GameObject plane;
	// the path system controlling the planes generated
	public MegaShape path;
	// age between a new plane is gen in seconds
	public float waitTime;
	// List of existing planes
	public ArrayList planes = new ArrayList(5);
	void Awake() {
		// gets existing control script from plane prefab (for object reuse)
		PathFollow pathEvents = plane.GetComponent<PathFollow>();
		// set the plane to be controlled by the path in this scene
		pathEvents.target = path;
	}
	void Start () {
		// starts coroutine
		StartCoroutine("gen");
	}

	/// <summary>
	/// Each pass waits waitTime, then adds one plane only while the list holds fewer entries than
	/// its capacity of 5, so at most five are ever tracked.
	/// </summary>
	IEnumerator gen()  {
		// generate waves (note this may not work on continous paths)
		while (gameObject.activeSelf) {
			// controls overall wave
			yield return new WaitForSeconds(waitTime);
			// get instance of plane
			if (planes.Count != planes.Capacity) {
				// the copy is a GameObject, like plane
				GameObject t = Instantiate(plane) as GameObject;
				// track planes
				planes.Add(t);
			}
			yield return null;
		}
		yield return 0;
	}
	
}
