// Stand-in for the cross-promotion overlay plugin, an ad service that is not rebuilt here. Its config
// server can't be reached, so each config load reports the connection as lost. The overlay object
// keeps itself across scene loads, since PlayCalratroOverlay looks it up once; a later copy removes itself.
using UnityEngine;

public class playjowee : MonoBehaviour {
	public Texture exitTexture;
	static playjowee _instance;

	void Awake () {
		if (_instance) {
			Destroy (gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad (gameObject);
	}

	void Start () {
		LoadConfig ();
	}

	public void LoadConfig () {
		Debug.Log ("overlay: no config server, connection lost");
		PlayCalratroOverlay.isConnection = false;
	}

	public void setSpriteExit () {
		guiTexture.texture = exitTexture;
	}

	void OnMouseDown () {
		PlayCalratroOverlay.Hide ();
	}
}
