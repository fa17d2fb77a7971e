/*
 * Holds one GoogleAnalyticsForApps instance built lazily from the inspector fields; the getter
 * connects on first read when autoConnect is set, and otherwise returns null until Connect is
 * called.
 */
using UnityEngine;

public class CGoogleAnalytics : MonoBehaviour {
	
	public string appname;
	public string appversion="0.0.1";
	public string profileId;
	public bool autoConnect=true;
	
	private GoogleAnalyticsForApps m_ga;
	
	public GoogleAnalyticsForApps analytics {
		get
		{
			if (m_ga==null && autoConnect)
				Connect ();
			return m_ga;
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Connect(){
		if (m_ga==null){
			m_ga=new GoogleAnalyticsForApps(profileId,appname,appversion,this);
		}
	}
}
