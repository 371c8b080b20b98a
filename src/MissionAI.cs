/*
 * Marks the aim controller as armed, then after 0.2 seconds steps the weapon controller back four
 * weapons.
 */
using UnityEngine;
using System.Collections;

public class MissionAI : MonoBehaviour {

	public TPSA_WeaponController PWController;
	public Aim_Control AC;

	// Use this for initialization
	void Start () {
		StartCoroutine (assignSniper() );
		AC.Has_Gun = true;
	}

	IEnumerator assignSniper(){
		yield return new WaitForSeconds (0.2f);

		for (int i = 0; i < 4; i++) {
			PWController.SelectPrevWeapon ();
		}
	}
}
