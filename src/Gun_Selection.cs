/*
 * Runs the weapon store. Next_Gun and Previous_Gun cycle Current_Gun through Guns with wraparound,
 * and each change refreshes the shown model, the cost and which buttons appear. Buy and Select_Gun
 * save to PlayerPrefs at once. Weapon_Type and Player_Money are the keys that Gun_Manager,
 * Aim_Control and Money_Manager read.
 */
using UnityEngine;
using System.Collections.Generic ;

public class Gun_Selection : MonoBehaviour {

	public List<GameObject> Guns ;
	public List<int> Costs ;
	public List<bool> IsBought ;

	public int Current_Gun ;
	public int Selected_Gun ;
	public int Player_Money ;

	public UnityEngine.UI.Text T_Money ;
	public UnityEngine.UI.Text T_Cost ;

	public GameObject Button_Select ;
	public GameObject Button_Using ;
	public GameObject Button_Buy ;
	// Use this for initialization
	void Start () {

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Costs and IsBought are indexed by the same gun index as Guns, so each needs an entry per
		// gun.
		Selected_Gun = PlayerPrefs.GetInt ("Weapon_Type" , 0)  ;
		Player_Money = PlayerPrefs.GetInt ("Player_Money" , 0) ;
		T_Money.text = Player_Money.ToString () ;

		// Only guns 1 and 2 have saved purchase flags read back; any other IsBought entry keeps
		// its Inspector value.
		int Baught_1 = PlayerPrefs.GetInt ("baught_1" , 0) ;
		if (Baught_1 == 1){
			IsBought[1] = true ;
		}
		
		int Baught_2 = PlayerPrefs.GetInt ("baught_2" , 0) ;
		if (Baught_2 == 1){
			IsBought[2] = true ;
		}

		Current_Gun = Selected_Gun ;
		Check_Visibility () ;
		Check_Select () ;
		Check_Purchase () ;
	}

	public void Buy () {
		// With too little money nothing happens. E.g. 500 money and a cost of 300 leaves 200,
		// saved along with baught_<index> = 1.
		if (Player_Money >= Costs[Current_Gun]){
			IsBought[Current_Gun] = true ;
			Player_Money -= Costs[Current_Gun] ;
			T_Money.text = Player_Money.ToString () ;
			Button_Select.SetActive (true) ;

			PlayerPrefs.SetInt ("Player_Money" , Player_Money) ;
			PlayerPrefs.SetInt ("baught_"+Current_Gun.ToString () , 1) ;
			PlayerPrefs.Save () ;

			Check_Purchase () ;
		}

	}

	public void Select_Gun () {
		Button_Select.SetActive (false) ;
		Button_Using.SetActive (true) ;
		Selected_Gun = Current_Gun ;
		PlayerPrefs.SetInt ("Weapon_Type" , Current_Gun) ;
		PlayerPrefs.Save () ;
	}

	public void Next_Gun () {
		Current_Gun ++;
		// Wraps forward, e.g. with 3 guns 2 goes to 0; Previous_Gun wraps 0 back to 2.
		if (Current_Gun == Guns.Count){
			Current_Gun = 0 ;
		}

		Check_Visibility () ;
		Check_Select () ;
		Check_Purchase () ;
	}

	public void Previous_Gun () {
		Current_Gun -- ;
		if (Current_Gun == -1){
			Current_Gun = Guns.Count-1 ;
		}

		Check_Visibility () ;
		Check_Select () ;
		Check_Purchase () ;
	}

	void Check_Visibility () {
		T_Cost.text = "Cost : $" + Costs[Current_Gun].ToString () ;
		for (int i=0;i<Guns.Count;i++){
			if (i == Current_Gun){
				Guns[i].SetActive (true) ;
			}else {
				Guns[i].SetActive (false) ;
			}
		}
	}

	void Check_Select () {
		// The equipped gun shows Using, an owned one shows Select, and an unowned one shows
		// neither.
		if (Current_Gun == Selected_Gun){
			Button_Select.SetActive (false) ;
			Button_Using.SetActive (true) ;
		}else if (IsBought[Current_Gun]){
			Button_Select.SetActive (true) ;
			Button_Using.SetActive (false) ;
		}else {
			Button_Select.SetActive (false) ;
			Button_Using.SetActive (false) ;
		}
	}

	void Check_Purchase () {
		if (IsBought[Current_Gun]){
			T_Cost.gameObject.SetActive (false) ;
			Button_Buy.SetActive (false) ;
		}else {
			T_Cost.gameObject.SetActive (true) ;
			Button_Buy.SetActive (true) ;
		}
	}


	public void Load_Main_Menu () {
		Application.LoadLevel (0) ;
	}
}
