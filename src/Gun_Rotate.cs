using UnityEngine;

public class Gun_Rotate : MonoBehaviour {

	public float Speed = -50;
	// Update is called once per frame
	void Update () {
		Vector3 lRot = transform.eulerAngles ;
		// Default is -50 degrees per second; the sign sets the direction.
		lRot.y += Speed * Time.deltaTime ;
		transform.eulerAngles = lRot ;
	}
}
