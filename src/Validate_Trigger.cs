/*
 * Counts a car passing this waypoint only when it is next in order. It then advances
 * Next_WayPoint, reports to Calculate_Result and deactivates itself.
 */
using UnityEngine;

public class Validate_Trigger : MonoBehaviour {
	
	public int My_Number ;
	public Calculate_Result CR ;
	
	void OnTriggerEnter (Collider C){
		print ("Trigger by : " + C.name) ;
		if (C.transform.tag == "Car_Colliders" && My_Number == CR.Next_WayPoint ){
			CR.Next_WayPoint ++;
			CR.Check_Result (My_Number) ;
			gameObject.SetActive (false) ;
		}
	}
	
}
