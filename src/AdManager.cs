/*
 * Routes each interstitial request to Chartboost or AdMob and keeps the two show counts in
 * AdRouter roughly equal. Start copies the Android IDs from the two agents, initialises Chartboost
 * and publishes the host object and AdMob unit IDs through AdRouter, so AdRouter.ShowAd can reach
 * ShowInterstitial by message.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{
	
	public string giad;
	public string ChartboostAppId;
	public string csig;
	public AdmobAdAgent AdmobAgent;
	public ChartboostAdAgent ChartboostAgent;
	
	public string banerid;

	// Use this for initialization
	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

	void Start ()
	{

		giad = AdmobAgent.interstitialAdUnitIdAndroid;
		banerid = AdmobAgent.bannerAdUnitIdAndroid;
		ChartboostAppId = ChartboostAgent.appIdAndroid;
		csig = ChartboostAgent.appSignatureAndroid;
		
		AdRouter.Host = gameObject;
		ChartboostAd.Instance ().Init (ChartboostAppId, csig, false);
		AdRouter.InterstitialAdUnitId = giad;
	
		AdRouter.BannerAdUnitId = banerid;
		

		ChartboostAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
	}

	public void OnFailedToReceiveAdInterstitial (string location, string err)
	{
		// Only a no-fill error falls back to AdMob; the counts are shifted so the failed
		// Chartboost try is counted as an AdMob show.
		if (err.IndexOf ("NO_AD_FOUND") > -1) {
			AdmobAd.Instance ().Init (AdRouter.InterstitialAdUnitId);
			AdmobAd.Instance ().LoadInterstitialAd ();
			AdmobAd.Instance ().ShowInterstitialAd ();
			AdRouter.ChartboostShowCount--;
			AdRouter.AdmobShowCount++;
		}
	}


	public void ShowInterstitial ()
	{
		// The counts start at 1, so 1/1 picks Chartboost, then 2/1 picks AdMob, then 2/2 picks
		// Chartboost again.
		if (AdRouter.ChartboostShowCount / AdRouter.AdmobShowCount <= 1.1f) {
			AdRouter.ChartboostShowCount++;
			ChartboostAd.Instance ().LoadInterstitialAd ();
			ChartboostAd.Instance ().ShowInterstitialAd ();
		} 
		else {
			AdRouter.AdmobShowCount++;
			AdmobAd.Instance ().Init (AdRouter.InterstitialAdUnitId);
			AdmobAd.Instance ().LoadInterstitialAd ();
			AdmobAd.Instance ().ShowInterstitialAd ();
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
