/*
 * Flies a helicopter forward until it enters a trigger named CheckPoint, then moves it along its
 * local up axis at 30% of Speed. Other triggers decide the outcome by collider name. Bomb wrecks
 * the helicopter with an explosion and completes the level after 3 seconds, while Player or
 * Bomb_Collider fail the game with an end message.
 */
using UnityEngine;
using UnityEngine.UI;

public class Heli_Movement : MonoBehaviour {

	public float Speed;
	public GameObject Helicopter_Original;
	public GameObject Helicopter_Wrecked;
	
	public bool goStraight;
	
	public Text T_End_Text;

	public GameManager GM;
	public GameObject Blast_Particles;
	
	public Money_Manager MM;
	public int Money_Reward;

	// Use this for initialization
	void Start () {
		Helicopter_Original.SetActive(true);
		Helicopter_Wrecked.SetActive(false);
		Blast_Particles.SetActive(false);
		
		// Kinematic with a trigger collider while flying, so only Translate moves it;
		// Conclusion(0) reverses both so physics takes over for the wreck.
		rigidbody.isKinematic = true;
		GetComponent<BoxCollider> ().isTrigger = true;
		
		goStraight = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(goStraight){
			transform.Translate(Vector3.forward*Speed*Time.deltaTime);}
		else{
			transform.Translate(Vector3.up*Speed*Time.deltaTime*0.3f);
		}
   		}
		
		void OnTriggerEnter(Collider C){
			
			if (C.name == "CheckPoint") {
				goStraight = false;
			} else if(C.name=="Bomb"){
				
				Conclusion(0);
			}else if(C.name=="Player"){
				Conclusion(1);
				
			}else if(C.name=="Bomb_Collider"){
				Conclusion(2);
				
			}
		}
		/// <summary>
		/// Result codes are 0 for the bomb hit, 1 for touching the player and 2 for reaching
		/// Bomb_Collider; any other value does nothing.
		/// </summary>
		void Conclusion(int Result){
			if(Result==0){
				Helicopter_Original.SetActive(false);
				Helicopter_Wrecked.SetActive(true);
				Blast_Particles.SetActive(true);

				GetComponent<BoxCollider> ().isTrigger = false;
				rigidbody.isKinematic = false;
				rigidbody.AddExplosionForce(200,transform.position,5);
				audio.Play();
				Invoke("Call_Mission_Complete", 3);
				
			}else if(Result ==1){
				Call_Mission_Failed();
				T_End_Text.gameObject.SetActive(true);
				T_End_Text.text = "U killed by helicopter";
				
			}else if(Result ==2){
				Call_Mission_Failed();
				T_End_Text.gameObject.SetActive(true);
				T_End_Text.text = "U did not plant the bomb before helicopter landing";
				
			}
		}
		void Call_Mission_Failed(){
			GM.GameOverFunc();
		}
		void Call_Mission_Complete(){
			MM.Increase_Money(Money_Reward);
			GM.levelComplete();
		}
}
