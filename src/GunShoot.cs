using UnityEngine;

/// <summary>
/// The soldier's gun. SoldierAI switches doFire on while the player is in range.
/// </summary>
public class GunShoot : MonoBehaviour {

	public bool doFire ;
	public float damage = 10.0f ;
	// Seconds between two shots.
	public float fireRate = 0.5f ;
	GameObject player ;
	float nextFire ;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player") ;
	}

	void Update () {
		if (doFire && player && Time.time >= nextFire){
			nextFire = Time.time + fireRate ;
			player.SendMessage ("ApplyDamage" , damage) ;
		}
	}
}
