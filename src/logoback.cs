using UnityEngine;

public class logoback : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// The logo stays 3 seconds until the overlay has been hidden once. After that it is
		// removed at once.
		if (PlayCalratroOverlay.isFirst ()) {
			DestroyObject (gameObject, 3);
		}

		if (!PlayCalratroOverlay.isFirst ()) {
			DestroyObject (gameObject, 0);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
