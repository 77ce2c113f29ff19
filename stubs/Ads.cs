// Plain stand-ins for the two ad SDKs (ad services are not rebuilt): Google Mobile Ads'
// interstitial and Unity Ads. Showing an ad writes one line on standard output.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	/// <summary>Loads at once; a shown ad is used up until the next LoadAd.</summary>
	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }
		// The SDK's failed-load event; a stand-in load never fails, so no handler is kept.
		public event EventHandler<EventArgs> OnAdFailedToLoad { add { } remove { } }
		public void LoadAd (AdRequest request) => loaded = true;
		public bool IsLoaded () => loaded;

		public void Show ()
		{
			Console.WriteLine ("Ad shown: AdMob interstitial " + adUnitId);
			loaded = false;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady () => true;
		public static void Show () => Console.WriteLine ("Ad shown: Unity Ads");
	}
}
