/*
 * Drives the menu scene with scripted command lists through Example.Run and checks the returned
 * text log, either whole or split by Example.Screens into captures indexed in the order of the
 * "screen" commands. Several tests reload the menu by entering a game scene and pressing Escape,
 * so they can observe state that only takes effect on load.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests {
	[Fact]
	public void MainButtonsOpenSettingsAndDevelopersGoBackStartGamesAndQuit () {
		// screens[0] is the settings panel, screens[1] the main menu after Back and screens[2] the
		// developers panel; each check also asserts that the other panel's controls are absent.
		string[] screens = Example.Screens (Example.Run ("Menu", "click Button Settings", "screen", "click Button Back", "screen",
			"click Button Developers", "screen", "click Button Back", "click Button Exit"));
		Assert.Contains ("texture Change Name 1 button", screens [0]);
		Assert.DoesNotContain ("Button Settings", screens [0]);
		Assert.Contains ("texture Button Settings", screens [1]);
		Assert.DoesNotContain ("Change Name 1", screens [1]);
		Assert.Contains ("texture Developers developers", screens [2]);
		Assert.DoesNotContain ("Button Exit", screens [2]);
		// A separate run checks that Exit ends the log with Application.Quit within five frames.
		Assert.EndsWith ("Application.Quit\n", Example.Run ("Menu", "click Button Exit", "frames 5"));

		Assert.Contains ("text GUIText \"Computer\"", Example.Run ("Menu", "click Button With Computer", "frames 1", "screen"));
		Assert.Contains ("text GUIText \"Player 2\"", Example.Run ("Menu", "click Button Two Players", "frames 1", "screen"));
	}

	[Fact]
	public void TypedNamesAreStoredAndShownOnTheNextLoad () {
		// The field starts as "Player 1" and typing ABC yields "Player 1AB", so only two more
		// characters are expected to fit; holding Backspace for 60 frames is expected to empty it.
		string output = Example.Run ("Menu", "click Button Settings", "click Change Name 1", "type ABC", "screen",
			"hold Backspace", "frames 60", "release Backspace", "screen", "type Ann", "click Button Save and Back", "click Button Back",
			"click Button Two Players", "frames 1", "screen", "key Escape", "frames 1", "click Button Settings", "click Change Name 1", "screen");
		string[] screens = Example.Screens (output);
		Assert.Contains ("text Player 1 Name \"Player 1AB\"", screens [0]);
		Assert.Contains ("text Player 1 Name \"\"", screens [1]);
		Assert.Contains ("text GUIText \"Ann\"", screens [2]);
		Assert.Contains ("text Player 1 Name \"Ann\"", screens [3]);
		// One sound per accepted edit: 2 letters of ABC, 10 backspaces to empty "Player 1AB", and
		// 3 letters of Ann; the C that did not fit plays none.
		Assert.Equal (2 + 10 + 3, Regex.Matches (output, "sound: Player 1 Name").Count);
	}

	[Fact]
	public void LanguageZeroOrNoneIsEnglishAndAnyOtherRussian () {
		string english = Example.Run ("Menu", "screen");
		Assert.Contains ("text Text \"Settings\"", english);
		Assert.Contains ("texture Title title_en", english);
		// The preference is set after the menu has loaded, so the menu is reloaded through a game
		// scene and Escape before the capture.
		string russian = Example.Run ("Menu", "pref Language 2", "click Button Two Players", "key Escape", "frames 1", "screen");
		Assert.Contains ("text Text \"Настройки\"", russian);
		Assert.Contains ("texture Title title_ru", russian);
	}

	[Fact]
	public void HoverShowsTheHoverTextureWithASoundUntilTheMouseLeaves () {
		// Moving to 10, 700 takes the pointer off the button, which restores the plain texture.
		string output = Example.Run ("Menu", "mouse Button Settings", "screen", "mouse 10 700", "screen");
		string[] screens = Example.Screens (output);
		Assert.Contains ("sound: Button Settings", output);
		Assert.Contains ("texture Button Settings button_hover", screens [0]);
		Assert.Contains ("texture Button Settings button at", screens [1]);
	}

	[Fact]
	public void TouchMenuShowsInterstitialsInTurnAndLoadsTheGame () {
		string output = Example.Run ("Menu", "click Sprite Single", "frames 1", "screen", "key Escape",
			"click Sprite Two Players", "frames 1", "screen", "key Escape", "click Sprite Single");
		string[] screens = Example.Screens (output);
		Assert.Contains ("text GUIText \"Computer\"", screens [0]);
		Assert.Contains ("text GUIText \"Player 2\"", screens [1]);
		// The three game starts are expected to alternate Chartboost, AdMob, Chartboost.
		string[] ads = output.Split ('\n').Where (line => line.Contains ("OnPresentScreen") || line.StartsWith ("AdMob interstitial")).ToArray ();
		Assert.Equal (3, ads.Length);
		Assert.Contains ("OnPresentScreenInterstitial", ads [0]);
		Assert.Equal ("AdMob interstitial shown: admob-interstitial-unit", ads [1]);
		Assert.Contains ("OnPresentScreenInterstitial", ads [2]);
		// The menu loads three times here, yet Chartboost is expected to start once.
		Assert.Single (Regex.Matches (output, "Chartboost started"));
	}

	[Fact]
	public void WithoutChartboostFillAdMobShowsTheAdAndChartboostHasTheNextTurn () {
		// With fill off Chartboost reports NO_AD_FOUND and AdMob shows instead; once fill is back,
		// the next start gets a full Chartboost receive, present and dismiss cycle.
		string output = Example.Run ("Menu", "fill off", "click Sprite Single", "key Escape", "fill on", "click Sprite Single");
		string[] ads = output.Split ('\n').Where (line => line.Contains ("Interstitial() Fired") || line.StartsWith ("AdMob interstitial")).ToArray ();
		Assert.Equal (new[] {
			"ChartboostAdListener - OnFailedToReceiveAdInterstitial() Fired. Location: Default, Error: NO_AD_FOUND",
			"AdMob interstitial shown: admob-interstitial-unit",
			"ChartboostAdListener - OnReceiveAdInterstitial() Fired. Location: Default",
			"ChartboostAdListener - OnPresentScreenInterstitial() Fired. Location: Default",
			"ChartboostAdListener - OnDismissScreenInterstitial() Fired. Location: Default" }, ads);
	}

	[Fact]
	public void LogoGoesAfterThreeSecondsOverlayClosesAndExitShowsItThenQuits () {
		// After 140 frames the logo is still up; 15 frames later it is gone and the promo overlay
		// shows until clicked.
		string output = Example.Run ("Menu", "frames 140", "screen", "frames 15", "screen", "click PlayCalratro", "screen",
			"click Sprite Two Players", "key Escape", "frames 1", "screen", "click Sprite Exit", "screen", "click PlayCalratro", "frames 5");
		string[] screens = Example.Screens (output);
		Assert.Contains ("texture Logo", screens [0]);
		Assert.Contains ("texture PlayCalratro promo at", screens [1]);
		Assert.DoesNotContain ("texture Logo", screens [1]);
		Assert.DoesNotContain ("PlayCalratro", screens [2]);
		Assert.DoesNotContain ("texture Logo", screens [3]);
		Assert.Contains ("texture PlayCalratro promo_exit", screens [4]);
		// Expected once per menu load: the first load and the one after Escape.
		Assert.Equal (2, Regex.Matches (output, "no config server").Count);
		Assert.EndsWith ("Application.Quit\n", output);
	}

	[Fact]
	public void DecorationTurnsEachFrameAndTheFrameRateIsCapped () {
		string screen = Example.Screens (Example.Run ("Menu", "frames 99", "screen")) [0];
		Assert.Contains ("frame rate cap 70", screen);
		Assert.Contains ("model Decoration at (0, 0, 0) turned (0, 5, 0)", screen);
	}
}
