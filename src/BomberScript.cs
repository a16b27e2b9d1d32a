/*
 * Builds a random waypoint path for a flying enemy and lets incoming fire push it on to the next
 * waypoint. Awake fills path_Points with PathPoints positions inside the min/max box, each at
 * least 50 units from the main camera; UnderFire then steps the index pos through that array.
 */
using UnityEngine;

public class BomberScript : MonoBehaviour {
	
	public PilotScript pilot;
	public Vector3[] path_Points= null;
	public float randTime;
	int pos = 0;
	
	public float shoot_height = 15f;
	public float pullup_height = 5f;
	public bool diveBomb = false;
	
	public MGFireControl firecontrol;
	public bool artful = false;
	
	Transform target;
	public float DiveTimer;
	
	public int PathPoints = 8;
	
	public float minX;
	public float maxX;
	
	public float minY;
	public float maxY;
	
	public float minZ;
	public float maxZ;
	
	
	public void UnderFire()
	{
		if(artful && !diveBomb)
		{
			// With the default 8 points, pos 7 wraps back to 0; only artful bombers that are not
			// diving react.
			if(pos == path_Points.Length - 1)
			{
				pos = 0;	
			}
			else
			{
				pos = pos + 1;
			}
		}
	}
	
	
	void Awake(){
		path_Points = new Vector3[PathPoints];
		for(int i=0; i<path_Points.Length;i++)
		{
			Vector3 temp = new Vector3(0f,0f,0f);
				while(Vector3.Distance(temp,Camera.main.transform.position) < 50f)
				{
					
					temp = new Vector3(Random.Range(minX,maxX),Random.Range(minY,maxY),Random.Range(minZ,maxZ));
				
				}
			
			path_Points[i] = temp;
		}
		
	}

	// Use this for initialization
	void Start () {
		
		
	}
	
	
	
	
	
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
