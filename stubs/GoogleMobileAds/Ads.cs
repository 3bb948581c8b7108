// Stand-in for the Google Mobile Ads plugin's missing classes: no ad is fetched or shown. Each keeps its
// state and prints one line when a banner is shown or hidden or an interstitial is shown.
using System;

namespace GoogleMobileAds.Api
{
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
		readonly string adUnitId;
		bool loaded, shown, destroyed;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; Set(true); }
		public void Show() { Set(true); }
		public void Hide() { Set(false); }
		public void Destroy() { Set(false); destroyed = true; }
		void Set(bool show)
		{
			if (!loaded || destroyed || shown == show) return;
			shown = show;
			Console.WriteLine("ad: banner " + adUnitId + (show ? " shown" : " hidden"));
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() { Console.WriteLine("ad: interstitial " + adUnitId + " shown"); }
	}
}
