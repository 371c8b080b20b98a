// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service that can't run
// here: an interstitial loads at once, shows by printing, closes when the host says so, and
// never reaches the network.
using System ;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class InterstitialAd {
		string adUnitId ;
		bool loaded ;
		public bool shown , destroyed ;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId ;
		}

		public void LoadAd (AdRequest request) {
			loaded = !destroyed ;
		}

		public bool IsLoaded () {
			return loaded ;
		}

		/// <summary>Shows it once, which uses it up.</summary>
		public void Show () {
			if (!loaded) return ;
			Debug.Log ("Interstitial ad shown: " + adUnitId) ;
			shown = true ;
			loaded = false ;
		}

		public event EventHandler<EventArgs> OnAdClosed ;

		/// <summary>The player closes the shown ad.</summary>
		public void Close () {
			if (shown && OnAdClosed != null) OnAdClosed (this , EventArgs.Empty) ;
		}

		public void Destroy () {
			destroyed = true ;
			loaded = false ;
		}
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest () ;
			}
		}
	}
}
