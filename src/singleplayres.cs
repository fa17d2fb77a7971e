/*
 * Menu click handler: a ray from the clicked point finds a tagged button, stores whether the game
 * is against the computer, shows an ad and loads the game scene.
 */
using UnityEngine;

public class singleplayres : MonoBehaviour {
public GameObject cam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
				if (Input.GetMouseButtonDown (0)) {
			
						Vector3 p = cam.camera.ScreenToWorldPoint (Input.mousePosition);
						RaycastHit2D hit = Physics2D.Raycast (p, Vector3.forward);
			
						if (hit.collider != null) {
								if (hit.collider.tag == "single") {
										// CameraController reads WithPC in Awake: 1 means against
										// the computer, 0 means two players.
										PlayerPrefs.SetInt ("WithPC", 1);
										AdRouter.ShowAd();
										Application.LoadLevel ("TwoPlayers");
								}
								if (hit.collider.tag == "2players") {
										PlayerPrefs.SetInt ("WithPC", 0);
										AdRouter.ShowAd();
										Application.LoadLevel ("TwoPlayers");
								}
						}
				}
	}
}
