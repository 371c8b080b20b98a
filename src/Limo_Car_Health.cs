/*
 * Takes damage when the limo collides with objects tagged Car and scales a health bar to match. At
 * zero health it sets the limo's mass to 1000, starts flames and counts down Safe_Time on screen.
 * When the countdown runs out, the limo explodes and is destroyed four seconds later. The level
 * succeeds if the player car is at least Safe_Distance away; otherwise the game is over.
 */
using UnityEngine;
using UnityEngine.UI;


public class Limo_Car_Health : MonoBehaviour {

	public Transform Health_Bar;
	public GameObject Explode;
	public float Health = 100f;

	public GameManager GM;

	private bool Is_Live = true;
	public float Safe_Time;
	public float Safe_Distance;
	public Text T_Status;
	public Transform Player_Car;
	public bool isFlaming;
	public GameObject T_End;

	public Money_Manager MM;
	public int Money_Reward;

	// Use this for initialization
	void Start () {
		Explode.SetActive (false);
	}

	void Apply_Damage(float Damage_Rate)
	{
		if (Is_Live)
			if (Health_Bar.transform.parent.gameObject.activeSelf) {
				Health -= Damage_Rate;
				// Clamping at 0 keeps the bar's scale from going negative.
				if(Health<=0){
					Health = 0;
					rigidbody.mass =1000;
				}
			}

		if (Health_Bar) {
			Vector3 lScale = Health_Bar.localScale;
			lScale.x = Health * 0.01f;
			Health_Bar.localScale = lScale;
		}

		if (Health <= 0 && Is_Live) {

			Enable_Flames();
			Is_Live = false;
		}
	}
	void Update(){

		if(isFlaming){
			T_Status.gameObject.SetActive(true);
			// The countdown is truncated for display, so 0.6 seconds left shows as 0.
			if(Safe_Time>0){
				Safe_Time-=Time.deltaTime;
				T_Status.text = "Maintain Safe distance in : "+ ((int)Safe_Time).ToString();
			}else{
				Enable_Explosion();
				isFlaming = false;
			}
		}
	}

	void OnCollisionEnter(Collision C)
	{
		if (C.gameObject.tag == "Car") {
			// Damage grows with impact speed: a relative speed of 8 removes 20 health.
			Apply_Damage(C.relativeVelocity.magnitude*2.5f);
			print(C.relativeVelocity.magnitude);
		}
	}

	void Enable_Flames(){
		isFlaming = true;
		Explode.SetActive(true);
	}
	void Enable_Explosion(){
		audio.Play();
		rigidbody.AddExplosionForce(190000,new Vector3(transform.position.x,transform.position.y,transform.position.z-0.8f),10f);
		Invoke("Destroy_Car",4);
		// The distance is checked only once, at the moment of the explosion.
		if(Vector3.Distance(transform.position,Player_Car.position)>=Safe_Distance){
			Invoke("Conclusion_Success",1.5f);
		}else{
			Invoke("Conclusion_Failed",0.5f);
		}
	}
	void Conclusion_Success(){
			MM.Increase_Money(Money_Reward);
			GM.levelComplete();
		}
	void Conclusion_Failed(){
		GM.GameOverFunc();
		T_End.SetActive(true);
		T_End.GetComponent<Text>().text = "You killed by the explosion";
	}

	void Destroy_Car(){
		Destroy(gameObject);
	}
}
