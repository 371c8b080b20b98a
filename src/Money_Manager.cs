/*
 * Holds the player's money from the Player_Money PlayerPrefs key, which Gun_Selection also reads.
 * Increase_Money adds to it, saves at once and refreshes the text.
 */
using UnityEngine;
using UnityEngine.UI ;

public class Money_Manager : MonoBehaviour {

	public UnityEngine.UI.Text T_Player_Money ;
	public int Current_Money ;

	void Start () {
		Current_Money = PlayerPrefs.GetInt ("Player_Money" , 0);
		T_Player_Money.text = Current_Money.ToString () ;
	}
	
	public void Increase_Money (int Amount) {
		Current_Money += Amount ;
		PlayerPrefs.SetInt ("Player_Money" , Current_Money) ;
		PlayerPrefs.Save () ;
		T_Player_Money.text = Current_Money.ToString () ;
	}
}
