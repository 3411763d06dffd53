/*
 * Loads ads through static fields shared by every caller. loadAds requests a top banner that shows
 * itself once loaded, then preloads an interstitial that ShowInterstitial displays later.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ShowAds : MonoBehaviour {
	public static AdRequest req;
	public static AdRequest interstitialReq;
	public static BannerView bannerView;
	public static InterstitialAd interstitial;

	void Start () {
	
	}
	
	public static void loadAds(){
		bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", 
		                            AdSize.Banner, AdPosition.Top);
		
		req = new AdRequest.Builder ().Build ();
		
		bannerView.LoadAd (req);
        // The banner stays hidden until this AdLoaded handler runs.
        bannerView.AdLoaded += (sender, e) =>
        {
			
			bannerView.Show ();
		};

		loadInterstitial();
		
	}

	/// <summary>
	/// An interstitial shows once, so each load makes a new one.
	/// </summary>
	public static void loadInterstitial(){
		interstitial = new InterstitialAd ("YOUR_INTERSTITIAL_AD_UNIT_ID");
		interstitialReq = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (interstitialReq);
	
	}

	public static void ShowInterstitial(){

		// Shows the interstitial made by the latest loadInterstitial call, so one load must have
		// run before this.
		interstitial.Show ();
	
	}

	

}
