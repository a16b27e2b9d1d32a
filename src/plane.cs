/*
 * Flies an enemy plane by setting its pilot's target each frame. Awake picks random waypoints,
 * Start finds the Player-tagged target and starts Dive, and Update follows the waypoints until
 * Dive sets diveBomb. The plane then dives at the target and fires below shoot_height, or, as a
 * level bomber, drops a bomb once it is overhead.
 */
using UnityEngine;
using System.Collections;

public class plane : MonoBehaviour {
	public PilotScript pilot;
	public Vector3[] path_Points;
	public float randTime;
	public int PathPoints = 8;
	
	int pos;
	
	
	public bool diveBomb;
	public bool levelBomber;
	
	public MGFireControl firecontrol;
	
	public Transform bomb;
	
	public float DiveTimer;
	
	Transform target;
	
	public bool artful;
	
	/// <summary>
	/// Artful planes that are not diving skip ahead one waypoint, wrapping to the first after the
	/// last.
	/// </summary>
	public void UnderFire() {		if (artful == true && diveBomb == false) {			if (pos == path_Points.Length - 1) {
				pos = 0;			}
			else
			{
				pos = pos + 1; 			}		}	}
	
		void Awake() {
		path_Points = new Vector3[PathPoints];
		for(int i = 0; i < path_Points.Length; i++)
		{
			Vector3 TempVector = new Vector3(0, 0 , 0);
			// Rerolls the point until it is at least 50 units from the main camera.
			while(Vector3.Distance(TempVector, Camera.main.transform.position) < 50) {
				TempVector = new Vector3(Random.Range(minX,maxX), Random.Range(minY,maxY), Random.Range(minZ,maxZ));			}
			path_Points[i] = TempVector;		}
	}
	
	public float minX;
	public float maxX;
	
	public float minY;
	public float maxY;
	
	public float minZ;
	public float maxZ;
	
	/// <summary>
	/// Each time Update clears diveBomb, this waits DiveTimer seconds again before starting the
	/// next dive.
	/// </summary>
	IEnumerator Dive () {
		while (this.gameObject.activeSelf == true) {
			if(diveBomb == false) {
				yield return new WaitForSeconds (DiveTimer);
				diveBomb = true;
			} 
			yield return null;
		}
	}
	
	void Start () {
		target = GameObject.FindGameObjectWithTag("Player").transform;
		StartCoroutine("Dive");
	}
	
	public float shoot_height = 15;
	
	public float pullup_height = 5;
	
	void Update () {
		
		if(diveBomb == false)
		{
			
			pilot.target = path_Points[pos];
			
			Debug.DrawLine(transform.position, path_Points[pos]);
			
			// Only the rounded x is compared, so passing the waypoint's x counts as arriving.
			if(Mathf.Round(transform.position.x) == Mathf.Round(path_Points[pos].x))
			{
				if (pos == path_Points.Length - 1) {
					pos = 0;
				}
				else
				{
					pos = pos + 1;
				}
			}
			if (firecontrol) {
				firecontrol.firing = false;
			}
		}
		else
		{
			if (levelBomber == false) {
				if (transform.position.y < shoot_height && firecontrol) {
					firecontrol.firing = true;				}
				pilot.target = target.position;
			}
			else
			{
				// Ground distance: the plane is brought to the target's height before comparing.
				Vector3 myPos = transform.position;
				myPos.y = target.position.y;
				// Within range, one bomb drops and the dive ends.
				if( Vector3.Distance( target.position, myPos) < 5) {
					if(bomb)
						Instantiate(bomb, transform.position, transform.rotation);
					diveBomb = false;				}						pilot.target = new Vector3 (target.position.x, path_Points[pos].y, target.position.z);			}
		}
		// Applies in either mode: below pullup_height, any dive is cancelled and firing stops.
		if(transform.position.y < pullup_height)
		{
			diveBomb = false;
			if (firecontrol) {
				firecontrol.firing = false;			}
		}
	}
}
