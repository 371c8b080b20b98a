/*
 * Hides Target while a Car_Colliders collider is inside this trigger, and shows it again when one
 * leaves.
 */
using UnityEngine;

public class Arrow_Visibility_Control : MonoBehaviour {

	public GameObject Target ;
	
	void OnTriggerEnter (Collider C) {
		if (C.gameObject.tag == "Car_Colliders"){
			Target.SetActive (false) ;
		}
	}

	void OnTriggerExit (Collider C) {
		if (C.gameObject.tag == "Car_Colliders"){
			Target.SetActive (true) ;
		}
	}
}
