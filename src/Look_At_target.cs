using UnityEngine;

public class Look_At_target : MonoBehaviour {
	
	public Map_Manager MM ;

	// Update is called once per frame
	void Update () {
		// Faces whichever transform Map_Manager currently targets.
		transform.LookAt (MM.Target) ;
	}
}
