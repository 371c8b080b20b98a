/*
 * Instantiates the Ad_Show prefab on Start unless one already exists, renaming the clone so Find
 * calls by that name match it.
 */
using UnityEngine;

public class Ad_Manager : MonoBehaviour {
	
	public GameObject Ad_Show ;

	void Start () {
		if (!GameObject.Find ("Ad_Show")){
			GameObject temp = Instantiate (Ad_Show) as GameObject ;
			temp.name = "Ad_Show" ;
		}
	}
}
