// Plain stand-ins for the Google Mobile Ads and Unity Ads SDKs: no network; each show and hide prints one line.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize { Banner }

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class BannerView
	{
		string id;
		AdPosition position;
		bool loaded;

		public BannerView (string id, AdSize size, AdPosition position)
		{
			this.id = id;
			this.position = position;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			Show ();
		}

		public void Show ()
		{
			if (loaded)
				Console.WriteLine ($"banner {id} shown at {position}");
		}

		public void Hide () => Console.WriteLine ($"banner {id} hidden");
	}

	public class InterstitialAd
	{
		string id;
		bool loaded;

		public InterstitialAd (string id) => this.id = id;

		public void LoadAd (AdRequest request) => loaded = true;

		public bool IsLoaded () => loaded;

		public void Destroy () => loaded = false;

		public void Show ()
		{
			loaded = false;
			Console.WriteLine ($"interstitial {id} shown");
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready = true;

		/// <summary>
		/// IsReady returns the settable ready flag, which the tests change; the Unity Ads SDK
		/// reports whether an ad has actually loaded.
		/// </summary>
		public static bool IsReady () => ready;

		public static void Show () => Console.WriteLine ("Unity Ads video shown");
	}
}
