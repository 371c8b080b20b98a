/*
 * Blows up a cop car when Blast_Me is called. It hides the arrow and mesh, frees the rigidbody
 * under an explosion force and plays the sound. It then reports the loss to Cars_Count and
 * destroys the rigidbody's object five seconds later.
 */
using UnityEngine;

public class Cop_Car_Blast : MonoBehaviour {

	public Rigidbody RB;
	public Cars_Count CC;
	public GameObject Blast_Particles;
	public Transform Explosion_Pos;
	public GameObject Arrow;
	
	// Use this for initialization
	void Start () {
		RB.isKinematic = true;
		Blast_Particles.SetActive(false);
	}
	
	public void Blast_Me(){
		Arrow.SetActive(false);
		RB.isKinematic = false;
		Blast_Particles.SetActive(true);
		
		audio.Play();
		
		RB.AddExplosionForce(400,Explosion_Pos.position, 5);
		GetComponent<MeshRenderer>().enabled = false;
		RB.gameObject.GetComponent<BoxCollider>().enabled = true;
		
		CC.One_Car_Destroyed();
		Invoke("Disable_Me", 5);
	}
	
	void Disable_Me(){
		Destroy(RB.gameObject);
	}
}
