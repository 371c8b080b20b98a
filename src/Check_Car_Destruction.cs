/*
 * Counts down the cars the mission needs destroyed and shows the remainder. Three seconds after
 * the last one, it pays Money_Reward and completes the level.
 */
using UnityEngine;

public class Check_Car_Destruction : MonoBehaviour {
	public int Cars_To_Destroy ;
	public GameManager GM ;
	public UnityEngine.UI.Text T_Cars_Destroy ;
	public int Money_Reward ;
	public Money_Manager MM ;

	// Use this for initialization
	void Start () {
		T_Cars_Destroy.text = "Cars to destroy : " + Cars_To_Destroy.ToString () ;
	}
	
	public void One_Car_Destroyed () {
		// Calls after the count reaches zero are ignored, so the reward is paid once.
		if (Cars_To_Destroy > 0) {
			Cars_To_Destroy -= 1;
			T_Cars_Destroy.text = "Cars to destroy : " + Cars_To_Destroy.ToString () ;
			if (Cars_To_Destroy <= 0) {
				Invoke ("Mission_Complete" , 3.0f) ;
			}
		}
	}

	void Mission_Complete () {
		MM.Increase_Money (Money_Reward) ;
		GM.levelComplete () ;
	}
}
