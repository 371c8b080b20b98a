/*
 * Deactivates every listed gun, then activates the one at the saved Weapon_Type index, or 0 when
 * unset.
 */
using UnityEngine;
using System.Collections.Generic ;

public class Gun_Manager : MonoBehaviour {

	public List<GameObject> Guns ;

	// Use this for initialization
	void Start () {

		for (int i=0;i<Guns.Count;i++){
			Guns[i].SetActive (false) ;
		}

		Guns[PlayerPrefs.GetInt ("Weapon_Type" ,0)].SetActive (true) ;
	}
}
