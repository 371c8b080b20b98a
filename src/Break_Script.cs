/*
 * Brakes by raising the rigidbody's drag to Apply_Drag, and releases by restoring Default_Drag.
 */
using UnityEngine;

public class Break_Script : MonoBehaviour {
	
	public float Default_Drag ;
	public float Apply_Drag ;

	public void Apply_Break () {
		print ("break_Force_Applied") ;
		rigidbody.drag = Apply_Drag ;
	}

	public void Release_Break () {
		rigidbody.drag = Default_Drag ;
	}
}
