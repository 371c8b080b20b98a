/*
 * Takes Damage_Ratio per gun hit while the health bar shows, and scales the bar to match. At zero
 * it reports one kill and deactivates the civilian 0.1 s later.
 */
using UnityEngine;

public class Civilians_Health : MonoBehaviour {
	
	public Transform Health_Bar ;
	public float Health = 100 ;
	
	float Damage_Ratio = 50 ;
	bool Counted ;
	public Civilians_Kill_Count CKC_Mission_7 ;
	
	public void Apply_Damage_By_Gun() {
		
		if(Health_Bar.transform.parent.gameObject.activeSelf){
			Health -= Damage_Ratio ;
			Health_Bar.localScale = new Vector3(Health*0.01f , 1 , 1) ;
			
			// Counted makes the kill report once; 100 health falls in two hits of 50.
			if (Health <= 0 && !Counted) {
				Counted = true ;
				CKC_Mission_7.One_Civilian_Killed () ;
				Invoke ("Disable_Me" , 0.1f) ;
			}
		}
			
	}
	
	void Disable_Me () {
		gameObject.SetActive (false) ;
			
	}
	
	
	
}
