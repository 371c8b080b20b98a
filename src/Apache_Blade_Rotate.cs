using UnityEngine;

public class Apache_Blade_Rotate : MonoBehaviour {

	public float speed;
	
	// Update is called once per frame
	void Update () {
		Vector3 lRot = transform.localEulerAngles;
		// Spins about local Y by speed degrees per second, independent of frame rate.
		lRot.y +=speed * Time.deltaTime;
		transform.localEulerAngles = lRot;
	
	}
}
