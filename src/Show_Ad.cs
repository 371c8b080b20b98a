/*
 * Keeps this ad object alive across scene loads and manages the interstitial held in
 * Admob.interstitial. The first one is requested 0.5 s after Awake. Each Display_Ad that finds one
 * loaded shows it, destroys it when closed and requests the next.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Show_Ad : MonoBehaviour {
	
	void Awake () {
		DontDestroyOnLoad (gameObject) ;
		print ("Initialized Ad Object") ;
		Invoke ("Load_Now"  , 0.5f) ;
	}

	void Load_Now () {
		Load_Ad () ;
	}

	void OnLevelWasLoaded (int Level_Num){
		if (Level_Num == 2){
		}
	}


	void Load_Ad (){
		print ("Fetching Ad") ;
		Admob.interstitial = new InterstitialAd (Admob.admobIdS) ;
		Admob.interstitial.LoadAd (new AdRequest.Builder ().Build ()) ;
	}

	public void Display_Ad () {
		print ("Displaying Ad") ;
		// Nothing is shown, and no new request is made, while no ad is loaded.
		if (Admob.interstitial.IsLoaded ()){
			Admob.interstitial.Show () ;
			if (Admob.interstitial != null){
				// Destroyed once the player closes it, as destroying it now would close it.
				InterstitialAd Shown = Admob.interstitial ;
				Shown.OnAdClosed += delegate { Shown.Destroy () ; } ;
			}
			Load_Ad () ;
		}
	}

}
