/*
 * Counts down from Max_Minutes and Max_Seconds, showing minutes and zero-padded seconds each
 * frame. On reaching zero it calls game over and disables itself, so that call happens once.
 */
using UnityEngine;

public class Timer_Script : MonoBehaviour {

	public GameManager GM ;
	public int Max_Minutes = 5 ;
	public int Max_Seconds ;
	public UnityEngine.UI.Text T_Timer ;
	int minutes_remaining;
	int seconds_remaining;
	float T ;
	string S_Remaining ;

	void Start () {
		T = Max_Minutes * 60 + Max_Seconds ;
	}

	void Update () {
		if (T>0){
			T -= Time.deltaTime ;

			// E.g. T = 65.7 gives 1 minute and 5 seconds, shown as 01 : 05.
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
}
