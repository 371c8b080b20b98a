// Stand-ins for the two classes of the third-party third-person shooter asset that the game's
// TPSA_AI_Sounds comes from: only the members that the scripts call.
using UnityEngine;
using System.Collections.Generic ;

/// <summary>The player's weapons; only the current one is active.</summary>
public class TPSA_WeaponController : MonoBehaviour {

	public List<GameObject> Weapons = new List<GameObject> () ;
	public int CurrentWeapon ;

	public void SelectPrevWeapon () {
		CurrentWeapon -- ;
		if (CurrentWeapon < 0){
			CurrentWeapon = Weapons.Count - 1 ;
		}
		for (int i=0;i<Weapons.Count;i++){
			Weapons[i].SetActive (i == CurrentWeapon) ;
		}
	}
}

public class TPSA_PlayerController : MonoBehaviour {

	public float Health = 100 ;
}
