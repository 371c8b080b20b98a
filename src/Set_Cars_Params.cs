/*
 * On Start, points each listed car's Car_Health at this object's Check_Car_Destruction, so that
 * car's destruction is counted.
 */
using UnityEngine;
using System.Collections.Generic ;

public class Set_Cars_Params : MonoBehaviour {

	public List<GameObject> Cars ;

	void Start () {
		int L = Cars.Count ;
		for (int i=0;i<L;i++){
			Cars [i].GetComponent<Car_Health>().CCD = GetComponent<Check_Car_Destruction>() ;
		}
	}
}
