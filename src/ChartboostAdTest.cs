/*
 * Debug screen for the Chartboost ad plugin. A three-column grid of IMGUI buttons loads, loads
 * without showing, or shows interstitial, location-tagged interstitial, more-apps and rewarded
 * video ads. One more button cycles through three sample scenes, and Escape quits the application.
 */
using UnityEngine;
using System;

public class ChartboostAdTest : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake so that three buttons and their 10-pixel gaps fit the shorter screen side: at
	/// 1280×720, (720 − 40) / 3 ≈ 226.7 pixels.
	/// </summary>
	private float _buttonWidth;
	private float _buttonHeight = 60;
	
	private void Awake() {
		// The screen may not be asked for while the component is constructed.
		_buttonWidth = (Mathf.Min(Screen.height, Screen.width) - 40f) / 3f;
	}
	
	private void OnGUI() {
		// Columns start at x = 10, 20 + w and 30 + 2w, and rows step down 100 pixels from y = 100;
		// the true argument matches the Hide buttons.
		if(GUI.Button(new Rect(10, 100, _buttonWidth, _buttonHeight), "Load Interstitial\nAnd Show")) {
			ChartboostAd.Instance().LoadInterstitialAd();
		}
		
		if(GUI.Button(new Rect(20 + _buttonWidth, 100, _buttonWidth, _buttonHeight), "Load Interstitial\nAnd Hide")) {
			ChartboostAd.Instance().LoadInterstitialAd(true);
		}
		
		if(GUI.Button(new Rect(30 + 2 * _buttonWidth, 100, _buttonWidth, _buttonHeight), "Show Interstitial")) {
			ChartboostAd.Instance().ShowInterstitialAd();
		}
		
		if(GUI.Button(new Rect(10, 200, _buttonWidth, _buttonHeight), "Load Interstitial\n(Location) And Show")) {
			// The same location string is passed again when showing, so the show request matches
			// this load.
			ChartboostAd.Instance().LoadInterstitialAd("TEST_LOCATION", false);
		}
		
		if(GUI.Button(new Rect(20 + _buttonWidth, 200, _buttonWidth, _buttonHeight), "Load Interstitial\n(Location) And Hide")) {
			ChartboostAd.Instance().LoadInterstitialAd("TEST_LOCATION", true);
		}
		
		if(GUI.Button(new Rect(30 + 2 * _buttonWidth, 200, _buttonWidth, _buttonHeight), "Show Interstitial\n(Location)")) {
			ChartboostAd.Instance().ShowInterstitialAd("TEST_LOCATION");
		}
		
		if(GUI.Button(new Rect(10, 300, _buttonWidth, _buttonHeight), "Load MoreApps\nAnd Show")) {
			ChartboostAd.Instance().LoadMoreAppsAd();
		}
		
		if(GUI.Button(new Rect(20 + _buttonWidth, 300, _buttonWidth, _buttonHeight), "Load MoreApps\nAnd Hide")) {
			ChartboostAd.Instance().LoadMoreAppsAd(true);
		}
		
		if(GUI.Button(new Rect(30 + 2 * _buttonWidth, 300, _buttonWidth, _buttonHeight), "Show MoreApps")) {
			ChartboostAd.Instance().ShowMoreAppsAd();
		}
		
		if(GUI.Button(new Rect(10, 400, _buttonWidth, _buttonHeight), "Load RewardedVideo\nAnd Show")) {
			ChartboostAd.Instance().LoadRewardedVideoAd();
		}
		
		if(GUI.Button(new Rect(20 + _buttonWidth, 400, _buttonWidth, _buttonHeight), "Load RewardedVideo\nAnd Hide")) {
			ChartboostAd.Instance().LoadRewardedVideoAd(true);
		}
		
		if(GUI.Button(new Rect(30 + 2 * _buttonWidth, 400, _buttonWidth, _buttonHeight), "Show RewardedVideo")) {
			ChartboostAd.Instance().ShowRewardedVideoAd();
		}

		if(GUI.Button(new Rect(10, 500, _buttonWidth, _buttonHeight), "Load Next Scene")) {
			string currentScene = Application.loadedLevelName;
			string nextScene = null;

			// The cycle runs SampleScene → SampleSceneNext1 → SampleSceneNext2 → SampleScene,
			// compared ignoring case; any other scene leaves nextScene null, so nothing loads.
			if(currentScene.Equals("SampleScene", StringComparison.OrdinalIgnoreCase)) {
				nextScene = "SampleSceneNext1";
			}
			else if(currentScene.Equals("SampleSceneNext1", StringComparison.OrdinalIgnoreCase)) {
				nextScene = "SampleSceneNext2";
			}
			else if(currentScene.Equals("SampleSceneNext2", StringComparison.OrdinalIgnoreCase)) {
				nextScene = "SampleScene";
			}

			if(nextScene != null) {
				Application.LoadLevel(nextScene);
			}
		}
	}

	private void Update() {
		// If Android Back button has been pressed.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
