/*
 * Runs the Chartboost, analytics and overlay sample scenes through Example.Run and checks the
 * order of the log lines they produce, keeping only ad callback lines or analytics hit lines.
 */
using System.Linq;
using Xunit;

public class SampleTests {
	/// <summary>
	/// Stripped from each listener line so the expected list holds only callback names and details.
	/// </summary>
	const string Listener = "ChartboostAdListener - ";

	[Fact]
	public void ChartboostTestButtonsLogEachEventAcrossTheThreeScenesAndEscapeQuits () {
		// Eleven events are expected: Default and TEST_LOCATION interstitial cycles, a rewarded
		// video ending with reward 10, and a MoreApps failure caused by turning fill off.
		string output = Example.Run ("SampleScene", "click Show Interstitial", "click Load Interstitial And Hide", "click Show Interstitial",
			"click Load Interstitial (Location) And Show", "click Load RewardedVideo And Show", "click Load Next Scene", "frames 1",
			"click Load Next Scene", "frames 1", "fill off", "click Load MoreApps And Show", "click Load Next Scene", "frames 1", "key Escape");
		string[] events = output.Split ('\n').Where (line => line.StartsWith (Listener)).Select (line => line.Substring (Listener.Length)).ToArray ();
		Assert.Equal (new[] {
			"OnReceiveAdInterstitial() Fired. Location: Default",
			"OnPresentScreenInterstitial() Fired. Location: Default",
			"OnDismissScreenInterstitial() Fired. Location: Default",
			"OnReceiveAdInterstitial() Fired. Location: TEST_LOCATION",
			"OnPresentScreenInterstitial() Fired. Location: TEST_LOCATION",
			"OnDismissScreenInterstitial() Fired. Location: TEST_LOCATION",
			"OnReceiveAdRewardedVideo() Fired. Location: Default",
			"OnPresentScreenRewardedVideo() Fired. Location: Default",
			"OnDismissScreenRewardedVideo() Fired. Location: Default",
			"OnAdRewardedVideoCompleted() Fired. Location: Default, reward: 10",
			"OnFailedToReceiveAdMoreApps() Fired. Location: Default, Error: NO_AD_FOUND" }, events);
		// Load Next Scene goes through levels 3 and 4, then back to level 2, where Escape quits.
		Assert.Contains ("Loading level 3 (SampleSceneNext1)\n", output);
		Assert.Contains ("Loading level 4 (SampleSceneNext2)\n", output);
		Assert.EndsWith ("Loading level 2 (SampleScene)\n> frames 1\n> key Escape\nApplication.Quit\n", output);
	}

	[Fact]
	public void AnalyticsSampleSendsSessionScreenEventAndEndInOrder () {
		string[] hits = Example.Run ("Analytics").Split ('\n').Where (line => line.StartsWith ("analytics hit: ")).ToArray ();
		// Prefix shared by every hit; session start comes first and session end last.
		const string app = "analytics hit: v=1&tid=UA-0000000-1&an=Billiards&av=0.0.1&t=";
		Assert.Equal (new[] { app + "event&ec=session&ea=start&sc=start", app + "screenview&cd=SampleScreen",
			app + "event&ec=eventCategory&el=eventLabel&ea=eventAction&ev=1234", app + "event&ec=session&ea=end&sc=end" }, hits);
	}

	[Fact]
	public void OverlayTesterQuitsOnHideAfterShowElseTheControllerLoadsTheMenu () {
		// Hiding after showing quits; hiding with nothing shown loads the menu.
		string shown = Example.Run ("OverlayTester", "click Показать", "screen", "click Спрятать", "frames 5");
		Assert.Contains ("texture PlayCalratro promo_exit", Example.Screens (shown) [0]);
		Assert.EndsWith ("> click Спрятать\nApplication.Quit\n", shown);
		Assert.Contains ("> click Спрятать\nLoading level 0 (Menu)\n", Example.Run ("OverlayTester", "click Спрятать"));
	}
}
