/*
 * Holds the tank still as kinematic until Explode_Me hands it to physics, shows particles and
 * pushes it with force 400 from Explosion_Position within radius 20.
 */
using UnityEngine;

public class Tank_Explosion : MonoBehaviour {

	public GameObject Arrow ;
	public GameObject Explosion_Particles ;
	public Transform Explosion_Position ;

	public void Start () {
		rigidbody.isKinematic = true ;
	}

	public void Explode_Me () {
		rigidbody.isKinematic = false ;
		Explosion_Particles.SetActive (true) ;
		rigidbody.AddExplosionForce ( 400 , Explosion_Position.position , 20) ;
		print ("Blast Called") ;
	}
}
