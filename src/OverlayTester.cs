using UnityEngine;

public class OverlayTester : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	void OnGUI ()
	{
		if (GUI.Button (new Rect (0, 0, 100, 30), "Показать")) {
			// Param 1 makes Hide quit the application. The empty scene means no level is loaded.
			PlayCalratroOverlay.Show (1, string.Empty);
		}
		
		if (GUI.Button (new Rect (110, 0, 100, 30), "Спрятать")) {
			PlayCalratroOverlay.Hide ();
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
