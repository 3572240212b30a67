// Stand-in for the AdMob plug-in: ads load on a later frame; a shown interstitial opens and, with no one to close it, closes on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds
{
	internal class MobileAdsNamespace { }
}

namespace GoogleMobileAds.Api
{
	public enum AdSize { Banner, MediumRectangle }
	public enum AdPosition { Top, Center }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public readonly List<string> Keywords = new List<string>();
		public readonly Dictionary<string, string> Extras = new Dictionary<string, string>();
		public bool? ChildDirected;

		public class Builder
		{
			readonly AdRequest _request = new AdRequest();
			public Builder AddKeyword(string keyword) { _request.Keywords.Add(keyword); return this; }
			public Builder TagForChildDirectedTreatment(bool childDirected) { _request.ChildDirected = childDirected; return this; }
			public Builder AddExtra(string key, string value) { _request.Extras[key] = value; return this; }
			public AdRequest Build() { return _request; }
		}
	}

	/// <summary>What a banner and an interstitial share: the events and loading.</summary>
	public abstract class AdBase
	{
#pragma warning disable 0067, 0414 // AdClosing, AdFailedToLoad, AdLeftApplication need a person or a network, neither is here
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
#pragma warning restore 0067, 0414

		public readonly string AdUnitId;
		public bool Loaded { get; protected set; }
		protected AdBase(string adUnitId) { AdUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			Debug.Log("[AdMob] " + GetType().Name + " " + AdUnitId + " requested (keywords " + string.Join(",", request.Keywords) + ")");
			Host.Post(() => {
				Loaded = true;
				if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
			});
		}

		/// <summary>Releases the ad: it is no longer loaded and raises no more events.</summary>
		public void Destroy()
		{
			Loaded = false;
			AdLoaded = AdOpened = AdClosing = AdClosed = AdLeftApplication = null;
			AdFailedToLoad = null;
		}

		protected void RaiseOpened() { if (AdOpened != null) AdOpened(this, EventArgs.Empty); }
		protected void RaiseClosed() { if (AdClosed != null) AdClosed(this, EventArgs.Empty); }
	}

	public class BannerView : AdBase
	{
		public readonly AdSize Size;
		public readonly AdPosition Position;
		/// <summary>True between Show and Hide; the banner is on screen while Visible and Loaded.</summary>
		public bool Visible { get; private set; }

		public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { Size = size; Position = position; }

		public void Show() { Visible = true; Debug.Log("[AdMob] " + Size + " banner shown at " + Position); }
		public void Hide() { Visible = false; Debug.Log("[AdMob] " + Size + " banner hidden"); }
	}

	public class InterstitialAd : AdBase
	{
		public bool Showing { get; private set; }

		public InterstitialAd(string adUnitId) : base(adUnitId) { }

		public bool IsLoaded() { return Loaded; }

		public void Show()
		{
			// An interstitial is shown once; it opens on the next frame and closes on the one after.
			Loaded = false;
			Debug.Log("[AdMob] interstitial " + AdUnitId + " shown");
			Host.Post(() => {
				Showing = true;
				RaiseOpened();
				Host.Post(() => {
					Showing = false;
					RaiseClosed();
				});
			});
		}
	}
}
