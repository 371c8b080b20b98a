/*
 * Bobs Arrow_Parent between the heights of Target_Up and Target_Down. An Invoke chain begun in
 * Start switches the target every Delay seconds.
 */
using UnityEngine;

public class Arrow_Jump : MonoBehaviour {
	
	public Transform Arrow_Parent ;
	public Transform Target_Down ;
	public Transform Target_Up ;
	public float Speed ;
	public float Delay ;
	private Transform Target ;
	// Use this for initialization
	void Start () {
		Set_Target_Up () ;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 lPos = Arrow_Parent.position ;
		// Eases only y by Speed × deltaTime of the remaining gap, e.g. Speed 2 at 0.02 s closes
		// 4%.
		lPos.y = Mathf.Lerp (Arrow_Parent.position.y , Target.position.y , Speed * Time.deltaTime) ;
		Arrow_Parent.position = lPos ;
	}
	
	void Set_Target_Down () {
		Target = Target_Down ;
		Invoke ("Set_Target_Up" , Delay) ;
	}
	
	void Set_Target_Up () {
		Target = Target_Up ;
		Invoke ("Set_Target_Down" , Delay) ;
	}
}
