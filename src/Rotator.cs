using UnityEngine;
 
public class Rotator : MonoBehaviour {
 
	// Use this for initialization
	void Start () {
	// Caps the frame rate of the whole application, not just this object.
	Application.targetFrameRate = 70;
	}
	
	// Update is called once per frame
	void Update () {
		// Turns a fixed 0.05 degrees per frame, so speed follows frame rate. At 70 fps that is 3.5
		// degrees per second.
		transform.Rotate(0.0f, 0.05f, 0.0f);
	}
}
