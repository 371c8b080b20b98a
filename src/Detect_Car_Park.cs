/*
 * Forwards Car_Colliders entering and leaving this trigger to Decide_Car_Park as true or false.
 * Collider_1 is the only enum value, so every such trigger reports as hit 1.
 */
using UnityEngine;

public class Detect_Car_Park : MonoBehaviour {

	public Decide_Car_Park DCP ;
	public enum Collider_Number {
		Collider_1 
	}
	public Collider_Number ColliderNumber ;
	
	void OnTriggerEnter (Collider C){
		if (C.CompareTag ("Car_Colliders")){
			if (ColliderNumber == Collider_Number.Collider_1){
				DCP.Set_Hit_1(true) ;
			}
		}
	}
	 
	void OnTriggerExit (Collider C){
		if (C.CompareTag ("Car_Colliders")){
			if (ColliderNumber == Collider_Number.Collider_1){
				DCP.Set_Hit_1(false) ;
			}
		}
	}

}
