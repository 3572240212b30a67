/*
 * Shows ads through the Google Mobile Ads plugin from a Unity object. Start creates a top banner
 * with logging handlers and a centered medium-rectangle view. The top banner is loaded only on the
 * first viewBanner call. Each InterstitialBannerView call builds a new interstitial and loads it,
 * and the load event then shows it at once. Every interstitial event sets the static _touchState
 * flag of three result managers to true before logging, so those flags end up true whether the ad
 * loads, fails, opens, closes or leaves the app.
 */
using UnityEngine;
using System;

using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdmobController : MonoBehaviour
{
	/// <summary>
	/// Top banner; its handlers are attached in Start and its first request is sent by viewBanner.
	/// </summary>
	private BannerView bannerView;
	private BannerView rectBannerView;
	private InterstitialAd interstitial;
	
	/// <summary>
	/// Stays false until viewBanner first runs, so the top banner is requested once and later calls
	/// only Show it.
	/// </summary>
	bool _bannerFirstLoad;

	void Start()
	{
		_bannerFirstLoad = false;

		string _bannerID = "YOUR_BANNER_AD_UNIT_ID";
		bannerView = new BannerView(_bannerID, AdSize.Banner, AdPosition.Top);
		
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// The medium rectangle reuses the banner unit id and gets no event handlers, so its load
		// results are never logged.
		rectBannerView = new BannerView(_bannerID, AdSize.MediumRectangle, AdPosition.Center);
	}

	public void viewBanner()
	{
		if(!_bannerFirstLoad) {
			_bannerFirstLoad = true;
			AdRequest _adRequest = createAdRequest();
			bannerView.LoadAd(_adRequest);
		}
		bannerView.Show();
	}
	
	public void hideBanner()
	{
		bannerView.Hide();
	}
	
	/// <summary>
	/// Sends a new request on every call and calls Show right away, without waiting for the load to
	/// finish.
	/// </summary>
	public void mediumBannerView()
	{
		AdRequest _adRequest = createAdRequest();
		rectBannerView.LoadAd(_adRequest);
		rectBannerView.Show();
	}

	/// <summary>
	/// Shows nothing by itself; the ad is displayed from HandleInterstitialLoaded once loading
	/// completes.
	/// </summary>
	public void InterstitialBannerView()
	{
		RequestInterstitial();
	}
	
	private void RequestBanner()
	{
		string _bannerID = "YOUR_BANNER_AD_UNIT_ID";
		bannerView = new BannerView(_bannerID, AdSize.Banner, AdPosition.Top);
		
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		AdRequest _adRequest = createAdRequest();
		
		bannerView.LoadAd(_adRequest);
	}
	
	private void RequestInterstitial()
	{
		string _interstitialID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		// Creates a new ad object each call, with handlers attached to that instance. The previous
		// one is destroyed first.
		if (interstitial != null)
			interstitial.Destroy();
		interstitial = new InterstitialAd(_interstitialID);
		
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		AdRequest _adRequest = createAdRequest();
		
		interstitial.LoadAd(_adRequest);
	}
	
	/// <summary>
	/// Banners and interstitials all use this builder, so every request carries the same keyword, a
	/// child-directed flag of false and a background colour extra.
	/// </summary>
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddKeyword("game")
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
			
				.Build();
	}

	/// <summary>
	/// IsLoaded is checked so Show is not called on an unfinished ad; otherwise it only logs.
	/// </summary>
	private void ShowInterstitial()
	{
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
		else {
			MonoBehaviour.print("Interstitial is not ready yet.");
		}
	}

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print(
			"HandleFailedToReceiveAd event received with message: "
				+ args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}


	
	/// <summary>
	/// The flags are set before ShowInterstitial, so the three result managers see _touchState as
	/// true by the time the ad appears.
	/// </summary>
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		ResultSceneManager._touchState = true;
		ClockResultManager._touchState = true;
		ResoningResultManager._touchState = true;
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
		ShowInterstitial();
	}
	
	/// <summary>
	/// A failed load shows nothing, but it still sets the flags to true, so the result screens are
	/// not left with them false.
	/// </summary>
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		ResultSceneManager._touchState = true;
		ClockResultManager._touchState = true;
		ResoningResultManager._touchState = true;
		MonoBehaviour.print(
			"HandleInterstitialFailedToLoad event received with message: "
				+ args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		ResultSceneManager._touchState = true;
		ClockResultManager._touchState = true;
		ResoningResultManager._touchState = true;
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		ResultSceneManager._touchState = true;
		ClockResultManager._touchState = true;
		ResoningResultManager._touchState = true;
		MonoBehaviour.print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		ResultSceneManager._touchState = true;
		ClockResultManager._touchState = true;
		ResoningResultManager._touchState = true;
		MonoBehaviour.print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		ResultSceneManager._touchState = true;
		ClockResultManager._touchState = true;
		ResoningResultManager._touchState = true;
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
}
