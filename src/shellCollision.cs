using UnityEngine;

public class shellCollision : MonoBehaviour {
	public Transform explosion;
	public int damage = 10;
	
	public int AOEDamage = 5;
	public int damageFallOff = 5;
	
	/// <summary>
	/// Objects tagged "enemy" react, and each must carry a PlaneCollision or GetComponent returns
	/// null and the call throws; a power-up takes the hit too.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "enemy"){
			if(explosion)
				Instantiate(explosion, transform.position, Quaternion.identity);
			
			col.gameObject.GetComponent<PlaneCollision>().hit(damage);
			
			if(AOEDamage != 0) {
				applyAOEDamage(col);			}
			
			Destroy(this.gameObject);
		}
		else if (col.gameObject.GetComponent<PowerUp>()) {
			col.gameObject.GetComponent<PowerUp>().takeHit(damage);
			Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// The directly hit plane is also inside the radius, so it takes damage plus AOEDamage, e.g. 10
	/// + 5 = 15.
	/// </summary>
	void applyAOEDamage(Collider col) {
		GameObject[] planes = GameObject.FindGameObjectsWithTag("enemy");
		foreach (GameObject p in planes) {
			float dist = Vector3.Distance(p.transform.position, transform.position);
			if (dist < damageFallOff) {
				p.GetComponent<PlaneCollision>().hit(AOEDamage);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
