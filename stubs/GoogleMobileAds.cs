// Stand-in for the mobile-ads plug-in: no ad network; loading and showing print what a player would see.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder { public AdRequest Build () => new AdRequest (); }
	}

	public class AdSize { public static AdSize SmartBanner = new AdSize (); }

	public enum AdPosition { Top }

	public class BannerView {
		string id;
		public BannerView (string id, AdSize size, AdPosition position) { this.id = id; }
		public void LoadAd (AdRequest request) => Console.WriteLine ("banner loaded: " + id);
	}

	public class InterstitialAd {
		string id;
		bool loaded;
		public InterstitialAd (string id) { this.id = id; }
		public void LoadAd (AdRequest request) { loaded = true; Console.WriteLine ("interstitial loaded: " + id); }
		public bool IsLoaded () => loaded;
		public void Show () => Console.WriteLine ("interstitial shown: " + id);
	}
}
