// Stand-in for Unity's built-in components (UnityEngine is not on these machines): GUI elements, sound,
// light, material and cameras, with only the members the scripts use. Nothing is drawn or heard: the
// host prints what is on screen, and a sound prints the name of the object that plays it.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

	public class Texture : Object {
		public Texture (string name) { this.name = name; }
	}

	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}

	public class GUIText : Behaviour {
		public string text = "";
		public TextAnchor anchor;
		public Vector2 pixelOffset;
		public Color color = Color.white;
		public int fontSize;
	}

	/// <summary>Drawn at pixelInset, in screen pixels from the bottom left; a higher transform z is drawn on top.</summary>
	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class AudioSource : Behaviour {
		public void Play () { Debug.Log ("sound: " + name); }
		public void PlayOneShot (AudioClip clip, float volumeScale) {
			Debug.Log ("sound: " + name + " " + (clip ? clip.name : "no clip") + " volume " + volumeScale.ToString ("0.###"));
		}
	}

	public class Light : Behaviour {
		public Color color = Color.white;
	}

	public class Material {
		public Dictionary<string, Color> colors = new Dictionary<string, Color> ();
		public void SetColor (string propertyName, Color color) { colors [propertyName] = color; }
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class Camera : Behaviour {
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		/// <summary>Orthographic: the screen point laid out around the camera's position, z in front of it.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float k = orthographicSize / (Screen.height / 2f);
			Quaternion r = transform.rotation;
			return transform.position + r * new Vector3 ((position.x - Screen.width / 2f) * k, (position.y - Screen.height / 2f) * k, position.z);
		}

		/// <summary>Perspective: a ray from the camera through the screen point.</summary>
		public Ray ScreenPointToRay (Vector3 position) {
			float tanHalf = Mathf.Tan (fieldOfView / 2 * Mathf.Deg2Rad);
			var d = new Vector3 ((2 * position.x / Screen.width - 1) * tanHalf * Screen.width / Screen.height, (2 * position.y / Screen.height - 1) * tanHalf, 1);
			return new Ray (transform.position, transform.rotation * d);
		}
	}
}
