/*
 * Logs each Chartboost event it hears when debug is on, across the More Apps, interstitial, click
 * and rewarded-video channels. OnEnable subscribes each handler to the matching static event on
 * ChartboostAdAgent, and OnDisable removes the same set, so handlers are not added twice when the
 * object is re-enabled. The handlers only write to the Unity log and change no state.
 */
using UnityEngine;

public class ChartboostAdListener : MonoBehaviour {
	/// <summary>
	/// Public so it can be switched off in the inspector; when false, every handler below returns
	/// without logging.
	/// </summary>
	public bool debug = true;

	/// <summary>
	/// Static, so it outlives the scene that made the first listener and is shared by every copy;
	/// it is passed by reference so RetainGameObject can update it.
	/// </summary>
	private static bool _instanceFound = false;
	void Awake(){
		// When we transition to another scene, our script object will be deleted by Unity and replaced with a fresh one - 
		// when this occurs we want to make sure our original script object remains and we don't get a duplicate script object
		ChartboostAdAgent.RetainGameObject(ref _instanceFound, gameObject, null);
		
		ChartboostAd.Instance(); //force singleton to initialize - just in case it hasn't already
	}

	/// <summary>
	/// Handler names match the event names one to one; any event added here needs the matching
	/// removal in OnDisable, or the static event keeps a delegate that still references this
	/// object.
	/// </summary>
	void OnEnable(){
		//More Apps
		ChartboostAdAgent.OnReceiveAdMoreApps += OnReceiveAdMoreApps;
		ChartboostAdAgent.OnFailedToReceiveAdMoreApps += OnFailedToReceiveAdMoreApps;
		ChartboostAdAgent.OnPresentScreenMoreApps += OnPresentScreenMoreApps;
		ChartboostAdAgent.OnDismissScreenMoreApps += OnDismissScreenMoreApps;
		
		//Interstitial
		ChartboostAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		// AdManager also subscribes to this event, so a Chartboost no-fill is logged here and
		// triggers the AdMob fallback there.
		ChartboostAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		ChartboostAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		ChartboostAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;

		//Clicked
		ChartboostAdAgent.OnAdMoreAppsClicked += OnAdMoreAppsClicked;
		ChartboostAdAgent.OnAdInterstitialClicked += OnAdInterstitialClicked;

		//Rewarded Video
		ChartboostAdAgent.OnReceiveAdRewardedVideo += OnReceiveAdRewardedVideo;
		ChartboostAdAgent.OnFailedToReceiveAdRewardedVideo += OnFailedToReceiveAdRewardedVideo;
		ChartboostAdAgent.OnPresentScreenRewardedVideo += OnPresentScreenRewardedVideo;
		ChartboostAdAgent.OnDismissScreenRewardedVideo += OnDismissScreenRewardedVideo;
		ChartboostAdAgent.OnAdRewardedVideoCompleted += OnAdRewardedVideoCompleted;
		ChartboostAdAgent.OnAdRewardedVideoClicked += OnAdRewardedVideoClicked;
	}
	
	/// <summary>
	/// Unity also calls this when the object is destroyed, so this one block covers both cases; the
	/// list must mirror OnEnable exactly.
	/// </summary>
	void OnDisable(){
		//More Apps
		ChartboostAdAgent.OnReceiveAdMoreApps -= OnReceiveAdMoreApps;
		ChartboostAdAgent.OnFailedToReceiveAdMoreApps -= OnFailedToReceiveAdMoreApps;
		ChartboostAdAgent.OnPresentScreenMoreApps -= OnPresentScreenMoreApps;
		ChartboostAdAgent.OnDismissScreenMoreApps -= OnDismissScreenMoreApps;
		
		//Interstitial
		ChartboostAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		// Removing a handler that was never added does nothing in C#, so this causes no error if
		// OnEnable did not run.
		ChartboostAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		ChartboostAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		ChartboostAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;

		//Clicked
		ChartboostAdAgent.OnAdMoreAppsClicked -= OnAdMoreAppsClicked;
		ChartboostAdAgent.OnAdInterstitialClicked -= OnAdInterstitialClicked;

		//Rewarded Video
		ChartboostAdAgent.OnReceiveAdRewardedVideo -= OnReceiveAdRewardedVideo;
		ChartboostAdAgent.OnFailedToReceiveAdRewardedVideo -= OnFailedToReceiveAdRewardedVideo;
		ChartboostAdAgent.OnPresentScreenRewardedVideo -= OnPresentScreenRewardedVideo;
		ChartboostAdAgent.OnDismissScreenRewardedVideo -= OnDismissScreenRewardedVideo;
		ChartboostAdAgent.OnAdRewardedVideoCompleted -= OnAdRewardedVideoCompleted;
		ChartboostAdAgent.OnAdRewardedVideoClicked -= OnAdRewardedVideoClicked;
	}

	/// <summary>
	/// GetType() prints the runtime class name, so a subclass's logs carry its own name.
	/// </summary>
	void OnReceiveAdMoreApps(string location){
		if (debug){
			Debug.Log(GetType()+" - OnReceiveAdMoreApps() Fired. Location: "+location);
		}
	}

	/// <summary>
	/// err is the error text passed with the failure; it is logged as given, with no parsing.
	/// </summary>
	void OnFailedToReceiveAdMoreApps(string location,string err){
		if (debug){
			Debug.Log(GetType()+" - OnFailedToReceiveAdMoreApps() Fired. Location: "+location+", Error: "+err);
		}
	}

	void OnPresentScreenMoreApps(string location){
		if (debug){
			Debug.Log(GetType()+" - OnPresentScreenMoreApps() Fired. Location: "+location);
		}
	}

	void OnDismissScreenMoreApps(string location){
		if (debug){
			Debug.Log(GetType()+" - OnDismissScreenMoreApps() Fired. Location: "+location);
		}
	}

	void OnReceiveAdInterstitial(string location){
		if (debug){
			Debug.Log(GetType()+" - OnReceiveAdInterstitial() Fired. Location: "+location);
		}
	}

	/// <summary>
	/// Unlike AdManager, this logs every failure reason, not only those containing NO_AD_FOUND.
	/// </summary>
	void OnFailedToReceiveAdInterstitial(string location,string err){
		if (debug){
			Debug.Log(GetType()+" - OnFailedToReceiveAdInterstitial() Fired. Location: "+location+", Error: "+err);
		}
	}

	void OnPresentScreenInterstitial(string location){
		if (debug){
			Debug.Log(GetType()+" - OnPresentScreenInterstitial() Fired. Location: "+location);
		}
	}
	
	void OnDismissScreenInterstitial(string location){
		if (debug){
			Debug.Log(GetType()+" - OnDismissScreenInterstitial() Fired. Location: "+location);
		}
	}

	void OnAdMoreAppsClicked(string location){
		if (debug){
			Debug.Log(GetType()+" - OnAdMoreAppsClicked() Fired. Location: "+location);
		}
	}

	void OnAdInterstitialClicked(string location){
		if (debug){
			Debug.Log(GetType()+" - OnAdInterstitialClicked() Fired. Location: "+location);
		}
	}

	void OnReceiveAdRewardedVideo(string location){
		if (debug){
			Debug.Log(GetType()+" - OnReceiveAdRewardedVideo() Fired. Location: "+location);
		}
	}
	
	void OnFailedToReceiveAdRewardedVideo(string location,string err){
		if (debug){
			Debug.Log(GetType()+" - OnFailedToReceiveAdRewardedVideo() Fired. Location: "+location+", Error: "+err);
		}
	}
	
	void OnPresentScreenRewardedVideo(string location){
		if (debug){
			Debug.Log(GetType()+" - OnPresentScreenRewardedVideo() Fired. Location: "+location);
		}
	}
	
	void OnDismissScreenRewardedVideo(string location){
		if (debug){
			Debug.Log(GetType()+" - OnDismissScreenRewardedVideo() Fired. Location: "+location);
		}
	}
	
	/// <summary>
	/// reward is the amount reported with a finished video; it is only logged here, so any
	/// game-side reward has to come from another subscriber.
	/// </summary>
	void OnAdRewardedVideoCompleted(string location, int reward){
		if (debug){
			Debug.Log(GetType()+" - OnAdRewardedVideoCompleted() Fired. Location: "+location+", reward: "+reward);
		}
	}
	
	void OnAdRewardedVideoClicked(string location){
		if (debug){
			Debug.Log(GetType()+" - OnAdRewardedVideoClicked() Fired. Location: "+location);
		}
	}
}
