// A plain stand-in of the ad plug-in, not the plug-in itself: no network, no ads. It keeps what the
// game asks of it and prints a line where an interstitial would show.
using System;

public static class EasyGoogleMobileAds {
	static InterstitialManager manager = new InterstitialManager ();

	public static InterstitialManager GetInterstitialManager () {
		return manager;
	}

	public class InterstitialManager {
		string interstitial;
		public bool TestMode;
		public string[] TestDevices;

		public object GetInterstitial () {
			return interstitial;
		}

		public void SetTestDevices (bool testMode, string[] devices) {
			TestMode = testMode;
			TestDevices = devices;
		}

		public void PrepareInterstitial (string adUnitId) {
			interstitial = adUnitId;
			Console.WriteLine ("Ad: interstitial prepared for " + adUnitId);
		}

		public void ShowInterstitial () {
			Console.WriteLine (interstitial == null ? "Ad: no interstitial was prepared" : "Ad: interstitial shown");
		}
	}
}
