/*
 * Runs the tank mission. Each planted bomb lowers the tanks left, and at zero an escape countdown
 * starts. When it ends, every tank explodes. 1.5 s later the player loses if within Safe_Distance
 * of any tank, and otherwise earns Money_Reward and completes the level.
 */
using UnityEngine;
using System.Collections.Generic ;

public class Tank_Destroy_Count : MonoBehaviour {

	public List <GameObject> Tanks ;
	int Tanks_To_Destroy ;
	public UnityEngine.UI.Text Text_Tanks_To_Destroy ;

	public float Count_Down_Time ;
	public bool Start_Count_Down ;
	public GameManager GM ;
	public Transform Character ;
	public float Safe_Distance ;
	public GameObject Text_U_Killed ;
	public Money_Manager MM ;
	public int Money_Reward ;


	void Start () {
		Start_Count_Down = false ;
		Tanks_To_Destroy = Tanks.Count ;
		Text_Tanks_To_Destroy.text = "Tanks to destroy : " + Tanks_To_Destroy.ToString () ;
	}

	public void One_Tank_Marked () {
		Tanks_To_Destroy -- ;
		Text_Tanks_To_Destroy.text = "Tanks to destroy : " + Tanks_To_Destroy.ToString () ;

		// Starts the countdown only when the count reaches exactly zero.
		if (Tanks_To_Destroy == 0){
			Start_Count_Down = true ;
		}
	}

	void Update () {
		if (Start_Count_Down){
			Count_Down_Time -= Time.deltaTime ;
			// The int cast truncates, so this fires once under 1 s remains, e.g. 10 s runs about 9
			// s.
			if ((int)Count_Down_Time == 0){
				Start_Count_Down = false ;
				Blast_All_Tanks () ;
			}
				
			Text_Tanks_To_Destroy.text = "Time To Escape : " + ((int)Count_Down_Time).ToString () ;
		}
	}

	void Blast_All_Tanks () {
		audio.Play () ;
		for (int i=0;i<Tanks.Count;i++){
			Tanks[i].GetComponent<Tank_Explosion>().Explode_Me () ;
		}

		Invoke ("Decide_Conclusion" , 1.5f) ;
	}

	void Decide_Conclusion () {
		for (int i=0;i<Tanks.Count ; i++ ){
			// One tank in range is enough to end in game over.
			if (Vector3.Distance (Character.position , Tanks[i].transform.position) < Safe_Distance){
				Text_U_Killed.SetActive (true) ;
				GM.GameOverFunc () ;
				return ;
			}
		}

		MM.Increase_Money (Money_Reward) ;
		GM.levelComplete () ;
	}
}
