/*
 * Tracks an enemy helicopter's health on screen, taking 20 points per Get_Damage call. At zero or
 * below it moves an explosion object onto the helicopter, releases and shows it with sound, hides
 * the helicopter, and a second later pays the reward and completes the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Apache_Health : MonoBehaviour {

	public GameObject Particle_Explosion;
	public Text T_Apache_Health;
	public int Health = 100;
	
	public GameManager GM;
	public Money_Manager MM;
	public int Money_Reward;
	
	// Use this for initialization
	void Start () {
		Particle_Explosion.rigidbody.isKinematic = true;
		T_Apache_Health.text = "Apache Health : "+ Health.ToString();
		Particle_Explosion.SetActive(false);
	}
	
	public void Get_Damage(){
		print ("Get_Damage");
		// With the default 100, the fifth hit brings Health to 0.
		Health-=20;
		T_Apache_Health.text = "Apache Health : "+ Health.ToString();
		if(Health<=0){
			Particle_Explosion.transform.position = transform.position;
			Particle_Explosion.transform.rotation = transform.rotation;
			Particle_Explosion.rigidbody.isKinematic = false;
			Particle_Explosion.SetActive(true);
			Particle_Explosion.audio.Play();
			
			Invoke ("Conclusion", 1);
			gameObject.SetActive(false);
		}
	}
	
	void Conclusion(){
			MM.Increase_Money(Money_Reward);
			GM.levelComplete();
	}
}
