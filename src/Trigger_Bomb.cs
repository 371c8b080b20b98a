/*
 * Runs the bomb mission. The player entering this trigger hides it and starts a countdown from
 * CountDownTime. When the bomb explodes with the player at least Safe_Distance away, the player
 * wins if Detect_Civilian holds any civilians, who are then deactivated. With no civilians, the
 * trigger resets for another try. Being closer than Safe_Distance means game over.
 */
using UnityEngine;

public class Trigger_Bomb : MonoBehaviour {

	public GameObject Bomb ;
	public int CountDownTime ;
	public bool isBombStarted ;
	public Detect_Civilian DC ;
	public float Current_Timer ;
	public int Safe_Distance = 8 ;
	public Transform Player ;
	public GameObject U_Killed_Text ;
	public UnityEngine.UI.Text T_Msg ;
	public GameManager GM ;
	public GameObject Explosion_Particle ;
	public Money_Manager MM ;
	public int Money_Reward ;

	void Start () {
		Explosion_Particle.SetActive (false) ;
		U_Killed_Text.SetActive (false) ;
		isBombStarted = false ;
		Current_Timer = CountDownTime ;
		Bomb.SetActive (false) ;
		T_Msg.text = "Plant bomb at the target" ;
	}

	void OnTriggerEnter (Collider C ) {
		if (C.CompareTag ("Player")){
			// Hiding the mesh and collider stops another entry from restarting the countdown.
			GetComponent<MeshRenderer>().enabled = false ;
			GetComponent<BoxCollider>().enabled = false ;
			Bomb.SetActive (true) ;
			isBombStarted = true ;
		}
	}

	void Update () {
		if (isBombStarted){
			Current_Timer -= Time.deltaTime ;
			T_Msg.text = "Time Remaining : " + ((int)Current_Timer).ToString();
			// Truncation makes this fire once under 1 s remains, e.g. a CountDownTime of 10
			// explodes after about 9 s.
			if ((int)Current_Timer == 0){
				Bomb.SetActive (false) ;
				Explosion_Particle.SetActive (true) ;
				isBombStarted = false ;
				Current_Timer = CountDownTime ;
				audio.Play () ;
				Check_Result () ;
			}
		}
	}

	void Check_Result () {
		// Distance is measured from this trigger to the player at the moment of the blast.
		if ( Vector3.Distance (this.transform.position , Player.position) >= Safe_Distance){
			if (DC.Civilian_To_Kill.Count>0){
				for (int i=0;i<DC.Civilian_To_Kill.Count;i++){
					DC.Civilian_To_Kill[i].SetActive (false) ;
				}
				MM.Increase_Money (Money_Reward) ;
				GM.levelComplete () ;
			}else {
				T_Msg.text = "No Civilian Killed. Try Again.." ;
				// Restores the trigger so the player can plant again.
				GetComponent<MeshRenderer>().enabled = true ;
				GetComponent<BoxCollider>().enabled = true ;
				Explosion_Particle.SetActive (false) ;
				Bomb.SetActive (false) ;
				isBombStarted = false ;
				Current_Timer = CountDownTime ;
			}
			
		}else {
			GM.GameOverFunc () ;
			U_Killed_Text.SetActive (true) ;
			U_Killed_Text.GetComponent<UnityEngine.UI.Text>().text = "U was close to bomb" ;
		}
	}
}
