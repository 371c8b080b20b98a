/*
 * 0.1 s after Start, gives each listed civilian a kinematic, gravity-free Rigidbody and turns its
 * collider into a trigger, so it reports overlaps instead of being pushed.
 */
using UnityEngine;
using System.Collections.Generic ;

public class Civilians_Physics_Set : MonoBehaviour {

	public List<GameObject> Civilians ;
	// Use this for initialization
	void Start () {
		Invoke ("Apply_Now" , 0.1f) ;
	}
	
	void Apply_Now () {
		for (int i=0,l = Civilians.Count ;i<l;i++){
			Civilians[i].AddComponent("Rigidbody") ;
			Civilians[i].rigidbody.isKinematic = true ;
			Civilians[i].collider.isTrigger = true ;
			Civilians[i].rigidbody.useGravity = false ;
		}
	}
}
