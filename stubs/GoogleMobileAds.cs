// Stand-in for the mobile ad service's API (GoogleMobileAds.Api): the ad service is not rebuilt and
// nothing goes to a network. A load completes on the next frame; Show notes the ad as shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		private readonly AdPosition position;
		public bool shown;
		public event EventHandler<EventArgs> AdLoaded;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.position = position; }

		public void LoadAd(AdRequest request)
		{
			Engine.nextFrame.Add(() => AdLoaded?.Invoke(this, EventArgs.Empty));
		}

		public void Show()
		{
			shown = true;
			Engine.events.Add("ad shown: banner at the " + position.ToString().ToLower());
		}
	}

	public class InterstitialAd
	{
		public bool loaded, shown;

		public InterstitialAd(string adUnitId) { }

		// An interstitial is used once: it loads and shows only before its first show.
		public void LoadAd(AdRequest request) { if (!shown) Engine.nextFrame.Add(() => loaded = true); }

		public void Show()
		{
			if (!loaded || shown) return;
			shown = true;
			Engine.events.Add("ad shown: interstitial");
		}
	}
}
