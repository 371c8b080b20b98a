using UnityEngine;

public class Heli_Movement_Attached : MonoBehaviour {
	
	public float Speed = -2;
	
	void Update () {
		// The default Speed of -2 cancels the negated forward, giving a speed of 2 units per
		// second along its own forward.
		transform.Translate(-transform.forward*Speed*Time.deltaTime, Space.World);
	
	}
}
