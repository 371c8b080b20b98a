/*
 * Ends the game when a collider tagged population enters this trigger.
 */
using UnityEngine;

public class Detect_Helicopter_Enter : MonoBehaviour {
	public GameManager GM;
	void OnTriggerEnter(Collider C){
		if(C.tag == "population")
		GM.GameOverFunc();
	}
}
