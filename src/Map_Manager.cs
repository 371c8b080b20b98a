/*
 * Moves the map camera each frame over Target's x and z and turns it to Target's yaw, keeping its
 * own height and tilt. Target starts as the player camera, and the Switch methods choose between
 * player and car.
 */
using UnityEngine;

public class Map_Manager : MonoBehaviour {

	public Transform Cam_Player ;
	public Transform Cam_Car ;
	public Transform Cam_Map ;
	[HideInInspector]
	public Transform Target ;

	// Use this for initialization
	void Start () {
		Target = Cam_Player ;
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 lPos = Cam_Map.position ;
		lPos.x = Target.position.x ;
		lPos.z = Target.position.z ;
		Cam_Map.position = lPos ;

		Vector3 lRot = Cam_Map.eulerAngles ;
		lRot.y = Target.eulerAngles.y ;
		Cam_Map.eulerAngles = lRot ;
	}

	public void Switch_Player_Cam () {
		Target = Cam_Player ;
	}

	public void Switch_Car_Cam () {
		Target = Cam_Car ;
	}
}
