/*
 * Lists population-tagged objects now inside this trigger, for Trigger_Bomb to deactivate when its
 * bomb explodes.
 */
using UnityEngine;
using System.Collections.Generic ;

public class Detect_Civilian : MonoBehaviour {

	public List<GameObject> Civilian_To_Kill ;

	void Start () {
		// Start discards anything set in the Inspector, so the list starts empty.
		Civilian_To_Kill = new List<GameObject>() ;
	}

	void OnTriggerEnter (Collider C ){
		if (C.CompareTag ("population")){
			Civilian_To_Kill.Add (C.gameObject) ;
		}
	}

	void OnTriggerExit (Collider C ){
		if (C.CompareTag ("population")){
			Civilian_To_Kill.Remove(C.gameObject) ;
		}
	}
}
