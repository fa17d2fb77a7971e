/*
 * Shows and hides the scene object named PlayCalratro and records what to do on hide: a param of 1
 * quits the app, and a non-empty scene_return loads that scene. first turns false after the first
 * Hide.
 */
using UnityEngine;

public static class PlayCalratroOverlay
{
	private static int param;
	private static string scene_return;
	/// <summary>
	/// Looked up once, when the class is first used. GameObject.Find skips inactive objects, so
	/// PlayCalratro must be active then.
	/// </summary>
	private static GameObject overlay = GameObject.Find ("PlayCalratro");
	private static bool show = true;
	public static bool isConnection = true;
	private static bool first = true;
	
	public static void Show (int _param = 0, string _scene_return = "")
	{
		overlay.SetActive (true);
		show = true;
		scene_return = _scene_return;

		// Reloads the playjowee config only when isConnection was cleared elsewhere, then sets the
		// flag back to true.
		if (!isConnection) {
			isConnection = true;
			overlay.GetComponent<playjowee> ().LoadConfig ();
		}
		param = _param;
		overlay.GetComponent<playjowee> ().setSpriteExit ();
	}

	public static void Hide ()
	{

		overlay.SetActive (false);
		show = false;
		first = false;

		if (param == 1) {
			Application.Quit ();
		}

		if (scene_return != string.Empty && scene_return != null) {
			Application.LoadLevel (scene_return);
		}
	}
	
	public static bool isFirst ()
	{
		return first;
	}
	
	public static bool isShow ()
	{
		return show;
	}
	
}
