/*
 * On Start, adds a kinematic Rigidbody to each listed civilian so physics won't move them.
 */
using UnityEngine;
using System.Collections.Generic ;

public class Modify_Civilians_Physics : MonoBehaviour {
	public List<GameObject> Civilians ;
	void Start () {
		for (int i=0,l = Civilians.Count ; i<l ; i++){
			Civilians[i].AddComponent ("Rigidbody" ) ;
			Civilians[i].rigidbody.isKinematic = true ;
		}
	}
}
