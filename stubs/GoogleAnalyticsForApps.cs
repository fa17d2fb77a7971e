// Stand-in for the Google Analytics client, whose server can't be reached here: it builds each hit from
// its arguments, as the measurement protocol's form fields, and prints it instead of sending it.
using UnityEngine;

public class GoogleAnalyticsForApps {
	string _hitBase;

	public GoogleAnalyticsForApps (string profileId, string appName, string appVersion, MonoBehaviour owner) {
		_hitBase = "v=1&tid=" + Escape (profileId) + "&an=" + Escape (appName) + "&av=" + Escape (appVersion);
	}

	public void TrackSession (bool start) { Send ("event&ec=session&ea=" + (start ? "start&sc=start" : "end&sc=end")); }

	public void TrackAppview (string screen) { Send ("screenview&cd=" + Escape (screen)); }

	public void TrackEvent (string category, string label, string action, int value) {
		Send ("event&ec=" + Escape (category) + "&el=" + Escape (label) + "&ea=" + Escape (action) + "&ev=" + value);
	}

	void Send (string hit) { Debug.Log ("analytics hit: " + _hitBase + "&t=" + hit); }

	static string Escape (string value) { return System.Uri.EscapeDataString (value ?? string.Empty); }
}
