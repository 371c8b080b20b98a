/*
 * Stores the civilian count at Start, and 0.1 s later, if still enabled, loops over it in
 * Apply_Now.
 */
using UnityEngine;
using System.Collections.Generic ;

public class Change_Civilian_Response : MonoBehaviour {

	public List<GameObject> Civilians ;
	int L ;
	// Use this for initialization
	void Start () {
		L = Civilians.Count ;
		Invoke ("Apply_Now" , 0.1f) ;
	}
	
	void Apply_Now () {
		if (enabled){
			for (int i=0 ;i<L ;i++){
			}
		}
	}
}
