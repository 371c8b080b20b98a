/*
 * The player entering the trigger plants the bomb: the arrow and green box hide, the bomb shows,
 * and Tank_Destroy_Count counts one tank marked.
 */
using UnityEngine;

public class Tank_Bomb_Trigger : MonoBehaviour {

	public Tank_Destroy_Count TDC ;
	public GameObject Bomb ;
	public GameObject Green_Box ;
	public GameObject Arrow ;

	void Start () {
		Arrow.SetActive (true) ;
		Bomb.SetActive (false) ;
		Green_Box.SetActive (true) ;
	}

	void OnTriggerEnter (Collider C) {
		if (C.CompareTag ("Player")){
			Arrow.SetActive (false) ;
			Bomb.SetActive (true) ;
			TDC.One_Tank_Marked () ;
			Green_Box.SetActive (false) ;
		}
	}
}
