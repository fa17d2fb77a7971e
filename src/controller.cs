using UnityEngine;

public class controller : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Returns to the menu as soon as PlayCalratroOverlay reports nothing shown.
		if (!PlayCalratroOverlay.isShow ()) {
						Application.LoadLevel ("Menu");
				}
	}
}
