/*
 * Shows an ad in Awake, so an object named Ad_Show with Show_Ad must already exist.
 */
using UnityEngine;

public class Display_On_Awake : MonoBehaviour {
	
	
	void Awake () {
		GameObject.Find ("Ad_Show").GetComponent<Show_Ad> ().Display_Ad () ;
		print ("Ad will be displayed in Awake") ;
	}
}
