/*
 * When Detect_Car_Park reports the car inside the parking trigger, brakes the car, pays
 * Money_Reward and completes the level. A false report only clears Hit_1.
 */
using UnityEngine;

public class Decide_Car_Park : MonoBehaviour {

	public bool Hit_1 ;
	public GameManager GM ;
	public GameObject Car ;
	public int Money_Reward ;
	public Money_Manager MM ;

	void Check_Car_Park () {
		if (Hit_1){
			Car.GetComponent<Break_Script>().Apply_Break () ;
			MM.Increase_Money (Money_Reward) ;
			GM.levelComplete();
		}
	}

	public void Set_Hit_1 (bool B) {
		Hit_1 = B ;
		Check_Car_Park () ;
	}
}
