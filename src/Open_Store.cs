/*
 * Sets the time scale back to 1, then loads the Store scene asynchronously.
 */
using UnityEngine;

public class Open_Store : MonoBehaviour {

	public void Load_Store () {
		Time.timeScale = 1 ;
		Application.LoadLevelAsync ("Store") ;
	}
}
