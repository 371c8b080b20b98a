using UnityEngine;

public class Civilians_Kill_Count : MonoBehaviour {
	public UnityEngine.UI.Text Civilians_Text ;
	public GameManager GM ;
	public int Civilians_To_Kill = 5 ;
	public int Money_Reward ;
	public Money_Manager MM ;
	// Use this for initialization
	void Start () {
		Civilians_Text.text = "Civilians to Kill : " + Civilians_To_Kill.ToString () ;
	}
	
	public void One_Civilian_Killed () {
		if (Civilians_To_Kill > 0)
			Civilians_To_Kill-- ;
		else
			return ;
		
		Civilians_Text.text = "Civilians to Kill : " + Civilians_To_Kill.ToString () ;
		
		// Pays the reward and ends the level once, when the last civilian to kill is killed.
		if (Civilians_To_Kill <= 0) {
			MM.Increase_Money (Money_Reward) ;
			GM.levelComplete () ;
		}
	}
}
