using UnityEngine;
using System.Collections.Generic ;

public class Enable_Disable_Objects : MonoBehaviour {

	public List<GameObject> Objects_Enable ;
	public List<GameObject> Objects_Disable ;

	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep ;
		// Switches the listed objects on and off 0.2 s after Start, once every Start in the scene has run.
		Invoke ("Set_Now" , 0.2f) ;
	}

	void Set_Now () {
		for (int i=0;i<Objects_Enable.Count;i++){
			Objects_Enable[i].SetActive (true) ;
		}
		for (int i=0;i<Objects_Disable.Count;i++){
			Objects_Disable[i].SetActive (false) ;
		}
	}
	
}
