// Stand-in for the Chartboost plugin, an ad service that is not rebuilt here. A load raises the received
// event and, unless hidden, presents the ad at once; a hidden load is kept for its location until Show.
// With fill off, the network has no ad and a load fails with NO_AD_FOUND.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Holds the app id and signature set in the scene, and declares the ad events.</summary>
public class ChartboostAdAgent : MonoBehaviour {
	public string appIdAndroid;
	public string appSignatureAndroid;

	public delegate void LocationEvent (string location);
	public delegate void FailedEvent (string location, string err);
	public delegate void RewardEvent (string location, int reward);

	public static event LocationEvent OnReceiveAdMoreApps, OnPresentScreenMoreApps, OnDismissScreenMoreApps, OnAdMoreAppsClicked;
	public static event LocationEvent OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnAdInterstitialClicked;
	public static event LocationEvent OnReceiveAdRewardedVideo, OnPresentScreenRewardedVideo, OnDismissScreenRewardedVideo, OnAdRewardedVideoClicked;
	public static event FailedEvent OnFailedToReceiveAdMoreApps, OnFailedToReceiveAdInterstitial, OnFailedToReceiveAdRewardedVideo;
	public static event RewardEvent OnAdRewardedVideoCompleted;

	/// <summary>Keeps the first object across scene loads, with the others given; later copies are destroyed.</summary>
	public static void RetainGameObject (ref bool instanceFound, GameObject gameObject, GameObject[] others) {
		if (instanceFound) {
			Destroy (gameObject);
			return;
		}
		instanceFound = true;
		DontDestroyOnLoad (gameObject);
		foreach (GameObject other in others ?? new GameObject[0]) {
			DontDestroyOnLoad (other);
		}
	}

	internal static void Load (string kind, string location, bool hide, HashSet<string> kept) {
		if (!ChartboostAd.Instance ().fill) {
			Raise (Pick (kind, OnFailedToReceiveAdInterstitial, OnFailedToReceiveAdMoreApps, OnFailedToReceiveAdRewardedVideo), location, "NO_AD_FOUND");
			return;
		}
		Raise (Pick (kind, OnReceiveAdInterstitial, OnReceiveAdMoreApps, OnReceiveAdRewardedVideo), location);
		kept.Add (location);
		if (!hide) {
			Show (kind, location, kept);
		}
	}

	internal static void Show (string kind, string location, HashSet<string> kept) {
		if (!kept.Remove (location)) {
			return;
		}
		Raise (Pick (kind, OnPresentScreenInterstitial, OnPresentScreenMoreApps, OnPresentScreenRewardedVideo), location);
		Raise (Pick (kind, OnDismissScreenInterstitial, OnDismissScreenMoreApps, OnDismissScreenRewardedVideo), location);
		if (kind == "RewardedVideo" && OnAdRewardedVideoCompleted != null) {
			OnAdRewardedVideoCompleted (location, ChartboostAd.Reward);
		}
	}

	/// <summary>The event of the kind of ad: "Interstitial", "MoreApps" or "RewardedVideo".</summary>
	static T Pick<T> (string kind, T interstitial, T moreApps, T rewardedVideo) {
		return kind == "Interstitial" ? interstitial : kind == "MoreApps" ? moreApps : rewardedVideo;
	}

	static void Raise (LocationEvent e, string location) {
		if (e != null) {
			e (location);
		}
	}

	static void Raise (FailedEvent e, string location, string err) {
		if (e != null) {
			e (location, err);
		}
	}
}

public class ChartboostAd {
	public const string DefaultLocation = "Default";
	public const int Reward = 10;
	/// <summary>Whether the network has an ad to give.</summary>
	public bool fill = true;

	static ChartboostAd _instance;
	HashSet<string> _interstitials = new HashSet<string> (), _moreApps = new HashSet<string> (), _videos = new HashSet<string> ();

	public static ChartboostAd Instance () {
		if (_instance == null) {
			_instance = new ChartboostAd ();
		}
		return _instance;
	}

	public void Init (string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) {
		Debug.Log ("Chartboost started for app " + appId);
	}

	public void LoadInterstitialAd (bool hide = false) { LoadInterstitialAd (DefaultLocation, hide); }
	public void LoadInterstitialAd (string location, bool hide) { ChartboostAdAgent.Load ("Interstitial", location, hide, _interstitials); }
	public void ShowInterstitialAd (string location = DefaultLocation) { ChartboostAdAgent.Show ("Interstitial", location, _interstitials); }

	public void LoadMoreAppsAd (bool hide = false) { ChartboostAdAgent.Load ("MoreApps", DefaultLocation, hide, _moreApps); }
	public void ShowMoreAppsAd () { ChartboostAdAgent.Show ("MoreApps", DefaultLocation, _moreApps); }

	public void LoadRewardedVideoAd (bool hide = false) { ChartboostAdAgent.Load ("RewardedVideo", DefaultLocation, hide, _videos); }
	public void ShowRewardedVideoAd () { ChartboostAdAgent.Show ("RewardedVideo", DefaultLocation, _videos); }
}
