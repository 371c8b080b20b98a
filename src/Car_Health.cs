/*
 * Tracks a car's health and scales its health bar to match. At zero the car is destroyed in
 * stages: flames at once, explosion force and sound 0.8 s later, and removal 4 s after that.
 * Check_Car_Destruction is told once per car.
 */
using UnityEngine;

public class Car_Health : MonoBehaviour {

	public float Health = 100 ;
	public Transform Health_Bar ;
	public float Damage_Rate = 10 ;
	public GameObject Explode ;
	public Check_Car_Destruction CCD ;
	public AudioSource Explosion_Sound ;

	private bool Is_Live = true ;

	public void Apply_Damage () {
		// Damage only lands while the car is alive and the health bar's parent is active.
		if (Is_Live && Health_Bar.transform.parent.gameObject.activeSelf) {
			Health -= Damage_Rate ;
		}

		if (Health_Bar) {
			Vector3 lScale = Health_Bar.localScale ;
			lScale.x = Health*0.01f ;
			Health_Bar.localScale = lScale ;
		}

		// Is_Live turning false makes later calls skip this block and the count.
		if (Health <= 0 && Is_Live) {
			Enable_Flames () ;
			Invoke ("Enable_Explosion" , 0.8f) ;
			CCD.One_Car_Destroyed () ;
			Is_Live = false ;
		}
	}

	void Enable_Flames () {
		Explode.SetActive (true) ;
	}

	void Enable_Explosion () {
		Explosion_Sound.Play () ;
		rigidbody.AddExplosionForce (19000 , new Vector3 (transform.position.x , transform.position.y , transform.position.z - 0.8f) , 10) ;
		Invoke ("Destroy_Car" , 4.0f) ;
	}

	void Destroy_Car () {
		Destroy (gameObject) ;
	}
}
