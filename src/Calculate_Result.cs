/*
 * Runs a mission countdown and tracks a car passing numbered waypoints in order. Validate_Trigger
 * advances Next_WayPoint and calls Check_Result; reaching the last number pays Money_Reward 1 s
 * later. If time runs out first, game over is called once and the component disables itself.
 */
using UnityEngine;
using System.Collections.Generic ;

public class Calculate_Result : MonoBehaviour {
	
	public List<Transform> WayPoints ;
	public int Total_WayPoints ;
	public int Next_WayPoint ;
	public GameManager GM ;
	public int Max_Minutes = 5 ;
	public int Max_Seconds ;
	public UnityEngine.UI.Text T_Timer ;
	int minutes_remaining;
	int seconds_remaining;
	float T ;
	string S_Remaining ;
	public int Money_Reward ;
	public Money_Manager MM ;
	
	void Start () {
		Total_WayPoints = WayPoints.Count ;
		// Waypoint triggers are numbered from 1, so the last one carries Total_WayPoints.
		Next_WayPoint = 1 ;
		T = Max_Minutes * 60 + Max_Seconds ;
	}
	
	void Update () {
		if (T>0){
			T -= Time.deltaTime ;
			
			// E.g. T = 125.4 gives 2 minutes and 5 seconds, shown as 02 : 05.
			minutes_remaining = (int)(T/60) ;
			seconds_remaining = (int)(T - (minutes_remaining * 60)) ;
			
			if (seconds_remaining>9)
				S_Remaining = seconds_remaining.ToString() ;
			else
				S_Remaining = "0" + seconds_remaining.ToString() ;
			T_Timer.text="Time Remaining [ 0" + minutes_remaining.ToString() + " : " + S_Remaining + " ]";
		}else {
			GM.GameOverFunc () ;
			enabled = false ;
		}
	}
	
	public void Check_Result (int ID ) {
		if (ID == Total_WayPoints){
			Invoke ("Mission_Complete" , 1) ;
		}
	}
	
	void Mission_Complete () {
		T_Timer.gameObject.SetActive (false) ;
		MM.Increase_Money (Money_Reward) ;
		GM.levelComplete () ;
	}
	
}
