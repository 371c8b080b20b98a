/*
 * Counts down the cop cars listed in Cop_Cars and updates the on-screen tally each time one is
 * reported destroyed. When the count reaches exactly zero, it pays the reward and completes the
 * level.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class Cars_Count : MonoBehaviour {

	public List<GameObject> Cop_Cars;
	public Text T_Cars_Count;
	
	private int Cars_To_Destroy;
	
	public GameManager GM;
	public Money_Manager MM;
	public int Money_Reward;
	
	// Use this for initialization
	void Start () {
		Cars_To_Destroy = Cop_Cars.Count;
		T_Cars_Count.text = "Cop cars remaining : "+Cars_To_Destroy.ToString();
	}
	
	public void One_Car_Destroyed(){
		Cars_To_Destroy--;
		T_Cars_Count.text = "Cop cars remaining : "+Cars_To_Destroy.ToString();
		if(Cars_To_Destroy==0){
			Conclusion();
		}
	}
	
	void Conclusion(){
			MM.Increase_Money(Money_Reward);
			GM.levelComplete();
	}
}
