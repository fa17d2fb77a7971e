using UnityEngine;

public class shoot : MonoBehaviour {
public GameObject cam;
public bool push;
public GameObject camc;
private int heldFrames;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector3 p = cam.camera.ScreenToWorldPoint (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (p, Vector3.forward);
			
			if (hit.collider != null && hit.collider.tag == "shoot") {
				
				push = true;
				heldFrames = 0;
			}
		}
		// While held, the cue pulls back for 48 frames then pushes forward; the counter starts
		// at each press and wraps after 100.
		if (push) {
			heldFrames++;
			if (heldFrames < 49) {
				camc.GetComponent<CameraController> ()._mheel = -0.1f;
			} else {
				camc.GetComponent<CameraController> ()._mheel = 0.1f;
			}
			if(heldFrames>100){
				heldFrames=0;
			}
		}
		// Releasing over the "shoot" button fires; releasing elsewhere cancels.
		if (!Input.GetMouseButton (0)) {
			if (push) {
				push = false;
				Vector3 p = cam.camera.ScreenToWorldPoint (Input.mousePosition);
				RaycastHit2D hit = Physics2D.Raycast (p, Vector3.forward);
				
				if (hit.collider != null && hit.collider.tag == "shoot") {
					camc.GetComponent<CameraController> ()._shoot = true;
				}
			}
		}
	}
}
