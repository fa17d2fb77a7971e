using UnityEngine;

public class Sample : MonoBehaviour {
	
	/// <summary>
	/// Must be assigned, and have autoConnect on, or the calls below throw.
	/// </summary>
	public CGoogleAnalytics ga;
	
	// Use this for initialization
	void Start () {
		// The screen view and event are sent between session start and session end.
		ga.analytics.TrackSession( true );
		ga.analytics.TrackAppview( "SampleScreen" );
		ga.analytics.TrackEvent( "eventCategory", "eventLabel", "eventAction", 1234 );
		ga.analytics.TrackSession( false );
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
