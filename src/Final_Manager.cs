/*
 * Runs the cop-car escape stage. When the player is at the cop car and the swap is allowed,
 * Swap_Car_Visual starts driving, shows the red area and swaps the listed objects on and off.
 * Update then counts down while the car is not safe and ends the game when the whole-second count
 * hits 0. Once isSafe is true, it pays the reward and completes the level.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class Final_Manager : MonoBehaviour {

    public bool isCopCar;
    public List<GameObject> Objects_Enable;
    public List<GameObject> Objects_Disable;

    public GameManager GM;
    public Text T_Status;
    public float T_Count_Down;
    public bool isSafe;
    public GameObject Red_Area;
    public bool isAllowed;
    public bool isDriving;
    
	public Money_Manager MM;
	public int Money_Reward;
	
	public void Start(){
		Red_Area.SetActive(false);
	}
	
    public void Swap_Car_Visual(){
		if(isCopCar)
		if(isAllowed){
			isDriving = true;
        Red_Area.SetActive(true);
        for (int i = 0; i < Objects_Enable.Count; i++)
		{
			Objects_Enable[i].SetActive(true);
		}
		for (int i = 0; i < Objects_Disable.Count; i++)
		{
			Objects_Disable[i].SetActive(false);
		}
		}
    }

    // Update is called once per frame
    void Update () {
		if(isCopCar)
		if(isDriving){
        if (!isSafe)
        {
            T_Count_Down -= Time.deltaTime;
            T_Status.text = "Exit from Red Area before : " + ((int)T_Count_Down).ToString();
            if ((int)T_Count_Down == 0)
            {
                GM.GameOverFunc();
                // Disabling the component stops Update, so the outcome is reported only once.
                enabled = false;
            }
        }
        else
        {
            MM.Increase_Money(Money_Reward);
            GM.levelComplete();
            enabled = false;
        }

	   }
    }
}
