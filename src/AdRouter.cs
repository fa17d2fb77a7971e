/*
 * Static state shared with AdManager; ShowAd needs Host to have been set by AdManager.Start first.
 */
using UnityEngine;

public static class AdRouter
{
	public static GameObject Host;
	public static string InterstitialAdUnitId;
	public static string BannerAdUnitId;
	public static float ChartboostShowCount = 1;
	public static float AdmobShowCount = 1;
	
	public static void ShowAd ()
	{
		Host.SendMessage ("ShowInterstitial");
	}

}
