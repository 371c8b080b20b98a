/*
 * Shows an ad through the Ad_Show object on Awake, then keeps blackImage up for one second before
 * starting BG_Music and hiding the image again.
 */
using UnityEngine;
using System.Collections;

public class AD : MonoBehaviour {
	
	public GameObject blackImage ;
	public AudioSource BG_Music ;
	
	void Awake () {
		ShowAD () ;
		StartCoroutine (ShowBlackImage ()) ;
	}

	void ShowAD () {
		GameObject.Find ("Ad_Show").GetComponent<Show_Ad>().Display_Ad () ;
	}

	
	IEnumerator ShowBlackImage (){
		blackImage.SetActive (true) ;
		yield return new WaitForSeconds (1) ;
		print ("Removed Black Screen") ;
		BG_Music.audio.Play () ;
		blackImage.SetActive (false) ;
	}
}
