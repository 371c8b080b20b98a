using GoogleMobileAds.Api;

/// <summary>
/// Holds the current interstitial, which Show_Ad loads, shows and replaces.
/// </summary>
public class Admob {

	public static InterstitialAd interstitial ;
	public static string admobIdS = "ca-app-pub-0000000000000000/0000000000" ;
}
