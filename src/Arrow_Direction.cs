/*
 * Turns this object every frame to face Target.
 */
using UnityEngine;

public class Arrow_Direction : MonoBehaviour {
	public Transform Target ;

	void Update () {
		transform.LookAt (Target) ;
	}
}
