/*
 * Requests and shows Google Mobile Ads through one component. Its static current field points at
 * the most recently awakened instance. Start loads one interstitial, and Ads or ShowInterstitial
 * later display it only once the plugin reports it loaded; otherwise they just log. The two banner
 * builders create smart banners at the top and bottom edges and share one set of logging handlers,
 * while the interstitial has its own set. Each load takes a freshly built request from
 * createAdRequest.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMob : MonoBehaviour
{
	/// <summary>
	/// These are static, so every AdMob instance shares the ad objects and they outlive the
	/// component itself; a second Start replaces the shared interstitial.
	/// </summary>
	private static BannerView topBaner;
	private static BannerView bottomBaner;
	private static InterstitialAd interstitial;
	
	public static AdMob current;
	
	void Awake(){
		current = this;
	}

	void Start()
	{
		ScreenBanner();
	}

	public void Ads() {
		ShowInterstitial();
	}

	public void ShowInterstitial()
	{
		// The interstitial is created only in ScreenBanner, so Start must have run on some
		// instance before this is called. A call that comes before the load finishes only logs.
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
		}else{
			print("Interstitial is not ready yet.");
		}
	}

	
	void MenuTopBanner()
	{
		string adId = "YOUR_TOP_BANNER_AD_UNIT_ID";
		topBaner = new BannerView(adId, AdSize.SmartBanner, AdPosition.Top);
		
		// Handlers are attached before LoadAd so the events carrying the load result reach them.
		topBaner.AdLoaded += HandleAdLoaded;
		topBaner.AdFailedToLoad += HandleAdFailedToLoad;
		topBaner.AdOpened += HandleAdOpened;
		topBaner.AdClosing += HandleAdClosing;
		topBaner.AdClosed += HandleAdClosed;
		topBaner.AdLeftApplication += HandleAdLeftApplication;

		AdRequest request = this.createAdRequest();				
		topBaner.LoadAd(request);
	}

	void MenuBottomBanner()
	{
		string adId = "YOUR_BOTTOM_BANNER_AD_UNIT_ID";		
		bottomBaner = new BannerView(adId, AdSize.SmartBanner, AdPosition.Bottom);
		
		bottomBaner.AdLoaded += HandleAdLoaded;
		bottomBaner.AdFailedToLoad += HandleAdFailedToLoad;
		bottomBaner.AdOpened += HandleAdOpened;
		bottomBaner.AdClosing += HandleAdClosing;
		bottomBaner.AdClosed += HandleAdClosed;
		bottomBaner.AdLeftApplication += HandleAdLeftApplication;
		
		AdRequest request = this.createAdRequest();		
		bottomBaner.LoadAd(request);
	}	

	void ScreenBanner()
	{
		string adId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		// The interstitial of an earlier Start is destroyed before it is replaced.
		if ( interstitial != null ) interstitial.Destroy();
		interstitial = new InterstitialAd(adId);
		
		// None of these handlers requests another ad; a new load only starts when ScreenBanner
		// runs again.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

		AdRequest request = this.createAdRequest();
		interstitial.LoadAd(request);
	}

	// Create a request
	private AdRequest createAdRequest()
	{
		// Every request carries the same keywords and targeting values and marks the app as not
		// child-directed.
		return new AdRequest.Builder()
				.AddKeyword("game")
				.AddKeyword("playstation")
				.AddKeyword("video games")
				.AddKeyword("xbox")
				.SetGender(Gender.Unknown)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}

	// Handlers
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	/// <summary>
	/// This one is private, unlike its siblings, but it can still be subscribed because the
	/// subscriptions happen inside this class.
	/// </summary>
	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	//Interstitial Ad
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
}
