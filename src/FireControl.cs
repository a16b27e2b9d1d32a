/*
 * Fires the weapons in weaponlist one at a time while the left mouse button is held. Start scales
 * the gap between shots by a stored upgrade level and starts the Shoot coroutine, which reads the
 * firing flag that Update sets.
 */
using UnityEngine;
using System.Collections;

public class FireControl : MonoBehaviour {
	
	public Transform[] weaponlist;
	
	bool firing = false;
		
	int i = 0;
	public float interval = .1f;
	
	public float intervalMod = 1f;
	
	IEnumerator Shoot() {
		
		while(gameObject.activeSelf){
			
			if(firing)
			{
				Shooter weapon = weaponlist[i].GetComponent<Shooter>();
				
				if(weapon){
					
					weapon.Fire();
					
				}
				

				
				i++;
				if(i > weaponlist.Length - 1){
					i = 0;	
				}
				
			}
			
			yield return new WaitForSeconds(interval * intervalMod);
			
			
		}
	}
	
	// Use this for initialization
	void Start () {
	
		// Each upgrade level cuts the gap by 10%, so level 3 gives 0.7, or 0.07 s at the default
		// interval.
		intervalMod = 1f - (PlayerPrefs.GetInt("UpgradeROF")*.1f);
		
		
		StartCoroutine(Shoot());
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButton(0))
	{
		
		firing = true;
		
		}
	else{
		if(firing){
			gameObject.GetComponent<AudioSource>().Play();
		}

		firing = false;
	}
	}
	
	void OnDisable(){
		firing = false;
	}
}
