// Stand-in for the AdMob plugin, an ad service that is not rebuilt here: it keeps the ad unit id and
// what was loaded, and prints each ad it shows or removes instead of showing it.
using UnityEngine;

/// <summary>Holds the ad unit ids set in the scene.</summary>
public class AdmobAdAgent : MonoBehaviour {
	public string interstitialAdUnitIdAndroid;
	public string bannerAdUnitIdAndroid;
}

public class AdmobAd {
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { BottomCenter }

	static AdmobAd _instance;
	string _adUnitId;
	bool _interstitialLoaded;
	bool _bannerLoaded;
	bool _bannerShown;

	public static AdmobAd Instance () {
		if (_instance == null) {
			_instance = new AdmobAd ();
		}
		return _instance;
	}

	public void Init (string adUnitId) { _adUnitId = adUnitId; }

	public void LoadInterstitialAd () { _interstitialLoaded = true; }

	public void ShowInterstitialAd () {
		if (_interstitialLoaded) {
			_interstitialLoaded = false;
			Debug.Log ("AdMob interstitial shown: " + _adUnitId);
		}
	}

	public void LoadBannerAd (BannerAdType type, AdLayout layout) { _bannerLoaded = true; }

	public void ShowBannerAd () {
		if (_bannerLoaded) {
			_bannerShown = true;
			Debug.Log ("AdMob banner shown: " + _adUnitId);
		}
	}

	public void DestroyBannerAd () {
		if (_bannerShown) {
			_bannerShown = _bannerLoaded = false;
			Debug.Log ("AdMob banner removed: " + _adUnitId);
		}
	}
}
