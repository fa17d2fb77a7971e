using UnityEngine;

public class exit : MonoBehaviour {
	public GameObject cam;
	public GameObject cam2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
				if (Input.GetMouseButton (0)) {
			
						Vector3 p = cam.camera.ScreenToWorldPoint (Input.mousePosition);
						RaycastHit2D hit = Physics2D.Raycast (p, Vector3.forward);
			
						// Only a click on this object's 2D collider counts.
						if (hit.collider != null && hit.collider.gameObject == gameObject) {
								// Both cameras are switched off before PlayCalratroOverlay.Show.
								cam.SetActive (false);
								cam2.SetActive (false);
								PlayCalratroOverlay.Show (1, string.Empty);
						}
				}
	}
}
