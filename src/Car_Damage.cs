/*
 * Runs a timed mission on a jointed car. While attached, an on-screen countdown fails the mission
 * at zero. Hits shrink a health bar until the car catches fire and is blasted off its joint; four
 * seconds after the flames, the reward is paid and the level completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Car_Damage : MonoBehaviour {

	public Transform Health_Bar;
	public GameObject Explode;
	public Transform Force_Point;
	public float Explosion_Force;
	public bool isAttached;
	public float Time_Count;
	public Text T_Counter;
	
	public float Health = 100f;
	public float Damage_Rate = 10f;
	
	public GameManager GM;
	
	public Money_Manager MM;
	public int Money_Reward;
	
	private bool Is_Live = true;

	void Start () {
		// Starts attached, and the countdown runs until Detect_Rope_Break or a failure clears
		// isAttached.
		isAttached = true;
		Explode.SetActive (false);
	}

	void Update(){

		if(isAttached){
			Time_Count -=Time.deltaTime;
			T_Counter.text = "Time Remaining : "+((int)Time_Count).ToString();
			// The cast truncates, so failure fires once Time_Count drops below 1; for example, 0.7
			// casts to 0.
			if((int)Time_Count == 0){
				Mission_Failed();
			}
		}
	}

void Explode_Now(){
		audio.Play();
		Destroy (GetComponent<ConfigurableJoint> ());
		rigidbody.AddExplosionForce (Explosion_Force, Force_Point.position, 10f);
	}

	public void Get_Damage()
	{
		Apply_Damage();
	}

	public void Apply_Damage()
	{
		if (Is_Live)
			if (Health_Bar.transform.parent.gameObject.activeSelf) {
				Health -= Damage_Rate;
			}
		
		if (Health_Bar) {
    		Vector3 lScale = Health_Bar.localScale;
			// Scales the bar's width in proportion to health, so 60 health gives an x-scale of
			// 0.6.
			lScale.x = Health * 0.01f;
			Health_Bar.localScale = lScale;
		}

		// Is_Live is cleared here, so the flames and success sequence start only once.
		if (Health <= 0 && Is_Live) {

			Enable_Flames();
			Is_Live = false;
		}
	}

void Mission_Success(){
		MM.Increase_Money(Money_Reward);
		GM.levelComplete();
	}

	void Mission_Failed(){
		isAttached = false;
		GM.GameOverFunc ();
	}

	void Enable_Flames(){
		Invoke("Explode_Now",0.8f);
		Explode.SetActive (true);
		Invoke("Mission_Success",4f);
	}
	void Destroy_Car(){
		Destroy(gameObject);
	}
}
