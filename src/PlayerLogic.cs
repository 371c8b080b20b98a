/*
 * Remembers the last car the player touched and shows the switch prompt while within distanceRange
 * of it. Damage is taken from the player controller's Health, triggers game over at zero or below,
 * and flashes the blood panel for 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayerLogic : MonoBehaviour {
    /// <summary>
    /// Static so other scripts can read the chosen car, and cleared in Start because static values
    /// outlive a scene load.
    /// </summary>
    public static GameObject carToUse = null;
    public GameObject panelSwitch;
    GameObject collidedCar;
    public GameObject panelBlood;
    bool isRunning;

    public float distanceRange = 3.0f;
    void Start()
    {
        carToUse = null;
        panelSwitch.SetActive(false);
    }
    void Update()
    {
        if(collidedCar){
            if(Vector3.Distance(transform.position,collidedCar.transform.position) < distanceRange){     	
				panelSwitch.SetActive(true);
			}else{
				panelSwitch.SetActive(false);
			}
        }
    }
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Car")){
			Debug.Log("change");
			collidedCar = other.gameObject;
			carToUse = collidedCar;
		}
        if(other.name == "SpecialCar")
        {
            Debug.Log("change");
            collidedCar = other.gameObject;
            carToUse = collidedCar;
        }
        if(other.CompareTag("BombPlacing")){
        }
	}

    void ApplyDamage(float damage){
        Debug.Log("Hitted");
        GetComponent<TPSA_PlayerController>().Health -= damage;
        if(GetComponent<TPSA_PlayerController>().Health <= 0){
            FindObjectOfType<GameManager>().GameOverFunc();
        }
        // isRunning allows only one flash coroutine at a time, so hits within the 0.2 seconds
        // don't restart it.
        if(!isRunning){
            isRunning = true;
            StartCoroutine(showBlood());
        }
    }

    IEnumerator showBlood(){
        panelBlood.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        panelBlood.SetActive(false);
        isRunning = false;
    }
}
