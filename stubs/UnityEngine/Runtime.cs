// Stand-in for Unity's runtime (UnityEngine is not on these machines): input that the host sets for each
// frame, time, screen, levels, stored preferences, the log, GUI buttons, and the frame loop (Engine) that
// the host drives. Everything the engine reports is printed on standard output.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Backspace, Escape, Alpha1, Alpha2, C, I, O, P, S }

	public static class Input {
		public static Vector3 mousePosition;
		public static string inputString = string.Empty;
		static HashSet<KeyCode> _held = new HashSet<KeyCode> (), _down = new HashSet<KeyCode> ();
		static bool[] _buttons = new bool[3], _buttonsDown = new bool[3];
		static float _mouseX, _mouseY;

		public static bool GetKey (KeyCode key) { return _held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return _down.Contains (key); }
		public static bool GetMouseButton (int button) { return _buttons [button]; }
		public static bool GetMouseButtonDown (int button) { return _buttonsDown [button]; }
		public static float GetAxis (string axisName) { return axisName == "Mouse X" ? _mouseX : axisName == "Mouse Y" ? _mouseY : 0; }

		/// <summary>Host: a key goes down (held until released) or up.</summary>
		public static void SetKey (KeyCode key, bool down) {
			if (down && _held.Add (key)) {
				_down.Add (key);
			} else if (!down) {
				_held.Remove (key);
			}
		}

		/// <summary>Host: a mouse button goes down or up.</summary>
		public static void SetMouseButton (int button, bool down) {
			_buttonsDown [button] = down && !_buttons [button];
			_buttons [button] = down;
		}

		/// <summary>Host: mouse movement read by GetAxis during the next frame.</summary>
		public static void MoveMouse (float dx, float dy) { _mouseX = dx; _mouseY = dy; }

		internal static void EndFrame () {
			_down.Clear ();
			_buttonsDown = new bool[3];
			inputString = string.Empty;
			_mouseX = _mouseY = 0;
		}
	}

	public static class Time {
		public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f, time;
	}

	public static class Screen {
		public static int width = 1080, height = 720;
		public static bool showCursor = true, lockCursor;
	}

	public static class Application {
		public static int loadedLevel = -1, targetFrameRate = -1;
		public static string loadedLevelName = string.Empty;
		internal static string pending;

		public static void LoadLevel (int index) {
			pending = index >= 0 && index < Engine.levels.Length ? Engine.levels [index] : index.ToString ();
		}
		public static void LoadLevel (string name) { pending = name; }

		/// <summary>Ends the run at the end of this frame.</summary>
		public static void Quit () {
			Debug.Log ("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> _values = new Dictionary<string, object> ();
		public static int GetInt (string key) { object v; return _values.TryGetValue (key, out v) && v is int ? (int)v : 0; }
		public static string GetString (string key) { object v; return _values.TryGetValue (key, out v) && v is string ? (string)v : string.Empty; }
		public static void SetInt (string key, int value) { _values [key] = value; }
		public static void SetString (string key, string value) { _values [key] = value; }
	}

	public static class Debug {
		public static void Log (object message) { System.Console.WriteLine (message); }
		public static void LogError (object message) { System.Console.WriteLine ("error: " + message); }
		public static void DrawRay (Vector3 start, Vector3 dir) { }
	}

	public static class GUI {
		/// <summary>The buttons drawn in the last frame, by label, so the host can point at them.</summary>
		public static Dictionary<string, Rect> buttons = new Dictionary<string, Rect> ();

		/// <summary>True on the frame the left button goes down inside it; GUI rects count y from the top.</summary>
		public static bool Button (Rect position, string text) {
			buttons [text.Replace ('\n', ' ')] = position;
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonDown (0) && position.Contains (new Vector2 (m.x, Screen.height - m.y));
		}
	}

	/// <summary>The frame loop and scene list, driven by the host.</summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Component> awake = new List<Component> ();
		internal static List<KeyValuePair<Object, float>> destroy = new List<KeyValuePair<Object, float>> ();
		internal static bool quit;
		static GUITexture _hover;

		internal static List<T> All<T> () where T : Component {
			var list = new List<T> ();
			foreach (GameObject go in objects) {
				if (go.activeInHierarchy) {
					list.AddRange (go.components.FindAll (c => c is T).ConvertAll (c => (T)c));
				}
			}
			return list;
		}

		/// <summary>Level names by index, and the host's builder of a level's objects.</summary>
		public static string[] levels = new string[0];
		public static System.Action<string> build;

		public static bool Quitting { get { return quit; } }
		public static IEnumerable<GameObject> Objects { get { return objects.FindAll (go => go.activeInHierarchy); } }

		/// <summary>Takes an object and its children out of the scene, to serve as a prefab for Instantiate.</summary>
		public static GameObject Prefab (GameObject go) {
			objects.Remove (go);
			awake.RemoveAll (c => c.gameObject == go);
			foreach (Transform child in go.transform.children) {
				Prefab (child.gameObject);
			}
			return go;
		}

		/// <summary>Wakes the components added since the last call: Awake, then OnEnable.</summary>
		internal static void Awaken () {
			List<Component> list = awake;
			awake = new List<Component> ();
			foreach (string message in new[] { "Awake", "OnEnable" }) {
				foreach (Component c in list) {
					if (c is MonoBehaviour && !c.destroyed && c.gameObject.activeInHierarchy) {
						((MonoBehaviour)c).Call (message);
					}
				}
			}
		}

		public static void LoadLevel (string name) {
			Application.LoadLevel (name);
			EndFrame ();
		}

		public static void Frame () {
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = All<MonoBehaviour> ();
			foreach (MonoBehaviour s in scripts) {
				if (!s.started && s.enabled && !s.destroyed) {
					s.started = true;
					s.Call ("Start");
				}
			}
			Physics.Step (Time.fixedDeltaTime);
			MouseEvents ();
			GUI.buttons.Clear ();
			foreach (string message in new[] { "Update", "OnGUI" }) {
				foreach (MonoBehaviour s in scripts) {
					if (s.started && s.enabled && !s.destroyed && s.gameObject.activeInHierarchy) {
						s.Call (message);
					}
				}
			}
			EndFrame ();
			Input.EndFrame ();
		}

		/// <summary>OnMouseEnter, OnMouseExit and OnMouseDown go to the topmost enabled GUITexture under the mouse.</summary>
		static void MouseEvents () {
			GUITexture top = null;
			foreach (GUITexture t in All<GUITexture> ()) {
				if (t.enabled && t.pixelInset.Contains (Input.mousePosition) && (top == null || t.transform.position.z >= top.transform.position.z)) {
					top = t;
				}
			}
			if (top != _hover) {
				if (_hover) {
					_hover.SendMessage ("OnMouseExit", null, SendMessageOptions.DontRequireReceiver);
				}
				if (top) {
					top.SendMessage ("OnMouseEnter", null, SendMessageOptions.DontRequireReceiver);
				}
				_hover = top;
			}
			if (top && Input.GetMouseButtonDown (0)) {
				top.SendMessage ("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			}
		}

		/// <summary>Removes what is due to be destroyed, then loads the level asked for, if any.</summary>
		static void EndFrame () {
			foreach (KeyValuePair<Object, float> d in destroy.FindAll (d => d.Value <= Time.time)) {
				destroy.Remove (d);
				Remove (d.Key);
			}
			if (Application.pending != null) {
				string name = Application.pending;
				int index = System.Array.IndexOf (levels, name);
				Application.pending = null;
				if (index < 0) {
					Debug.LogError ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				} else {
					foreach (GameObject go in objects.ToArray ()) {
						if (go.transform.parent == null && !go.dontDestroy) {
							Remove (go);
						}
					}
					Debug.Log ("Loading level " + index + " (" + name + ")");
					Application.loadedLevel = index;
					Application.loadedLevelName = name;
					build (name);
				}
				Awaken ();
				EndFrame ();
			}
		}

		static void Remove (Object o) {
			if (o.destroyed) {
				return;
			}
			var go = o as GameObject;
			if (go == null) {
				o.destroyed = true;
				((Component)o).gameObject.components.Remove ((Component)o);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				Remove (child.gameObject);
			}
			foreach (Component c in go.components) {
				if (c is MonoBehaviour) {
					((MonoBehaviour)c).Call ("OnDisable");
				}
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove (go);
		}
	}
}
