/*
 * Keeps the bomb hidden until the Player enters this trigger, then shows it and deactivates the
 * trigger.
 */
using UnityEngine;

public class Detect_Bomb_Placement : MonoBehaviour {

	public GameObject Bomb;
	
	void Start () {
		Bomb.SetActive(false);
	}
	
	void OnTriggerEnter(Collider C){
		if(C.gameObject.tag == "Player"){
			Bomb.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}
