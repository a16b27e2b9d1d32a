using UnityEngine;
using System.Collections;

public class Shooter : MonoBehaviour {
	// the muzzle flash when the weapon is fired
	public Transform muzzleflashPrefab;
	// bullet shell to be fired
	public Transform bulletPrefab;
	private float powerUpgrade;
	private float AOEUpgrade;
	private float velocityUpgrade;
	// let's recoil!
	IEnumerator Recoil() {
		// get the gun's initial starting position
		Vector3 original = transform.localPosition;
		// translate the gun back on the z axis
		transform.Translate(0,0,-0.2f,Space.Self);
		// wait until next frame
		yield return null;
		// calculate the distance covered
		float distance = 0.2f;
		// while the gap is more than 0.1 ease the gun forward toward its origional position
		while (distance > 0.1f) {
			// Moving forward at 2 units per second.
			transform.Translate(0,0,2f * Time.deltaTime, Space.Self);
			// The gap still to close, 0.2 just after the kickback.
			distance = original.z - transform.localPosition.z;
			yield return null;
		}
		// Snapping to the stored position removes any drift left by frame-time steps.
		transform.localPosition = original;
	}

	// fires this weapon
	public void Fire() {
		// Instantiates the prefab with a location and rotation
		Transform bulletClone = Instantiate(bulletPrefab, transform.position, Quaternion.identity) as Transform;
		// sets the shell in the movement arc we require
		bulletClone.rotation = transform.rotation;
		// get the shell's movement and collision scripts and apply the upgrades
		Shell shellClone = bulletClone.gameObject.GetComponent<Shell>();
		shellCollision shellCollideClone = bulletClone.gameObject.GetComponent<shellCollision>();
		// Each power upgrade adds 20 percent, truncated to an int, e.g. damage 30 at two upgrades
		// becomes 30 plus 12.
		shellCollideClone.AOEDamage += (int)(shellCollideClone.AOEDamage * powerUpgrade);
		shellCollideClone.damage += (int)(shellCollideClone.damage * powerUpgrade);
		// Speed also gets 20 percent per velocity upgrade, truncated to a whole number.
		shellClone.speed += (int)(shellClone.speed * velocityUpgrade);
		// AOEUpgrade is never set in Start, so it stays 0 and damageFallOff keeps its prefab
		// value.
		shellCollideClone.damageFallOff += (int)(shellCollideClone.damageFallOff * AOEUpgrade);
		// instantiates the muzzle flash object in the world when the modified bullet shell is fired
		Instantiate(muzzleflashPrefab, transform.position, transform.rotation);
		// calls the recoil method
		StartCoroutine("Recoil");
	}
	void Start () {
		// Missing upgrade keys default to 0, giving no bonus.
		powerUpgrade = PlayerPrefs.GetInt("UpgradePower", 0) * 0.2f;
		velocityUpgrade = PlayerPrefs.GetInt("UpgradeVelocity", 0) * 0.2f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
