/*
 * Stops the Car_Damage countdown by clearing its isAttached flag when Rope_Break_Detected is
 * called.
 */
using UnityEngine;

public class Detect_Rope_Break : MonoBehaviour {

	public Car_Damage CD;

	public void Rope_Break_Detected()
	{
		CD.isAttached = false;
	}


}
