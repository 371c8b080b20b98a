/*
 * Reads the civilian count from a Civilians_Physics_Set on the same object at Start.
 */
using UnityEngine;

public class Civilians_Param_Set : MonoBehaviour {
	
	int length ;
	void Start () {
		length = GetComponent<Civilians_Physics_Set> ().Civilians.Count ;
		for (int i=0;i<length;i++){
		}
	}
}
