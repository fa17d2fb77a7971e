// Stand-in for Unity's object model (UnityEngine is not on these machines): game objects, components,
// transforms and scripts, with only the members the scripts use.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class AddComponentMenu : System.Attribute {
		public AddComponentMenu (string menuName) { }
	}

	/// <summary>A destroyed object equals null and is false in a condition, as in Unity.</summary>
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>Copies a game object with its components, field values and children, then wakes the copy.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object> ();
			// Only a GameObject can be copied here, and the copy keeps the original's name; Unity
			// also copies a lone component and names the copy with "(Clone)" added.
			GameObject copy = Copy ((GameObject)original, map);
			foreach (Object o in map.Values) {
				for (System.Type t = o.GetType (); t != null; t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue (o);
						if (v is Object && map.ContainsKey ((Object)v)) {
							f.SetValue (o, map [(Object)v]);
						}
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awaken ();
			return copy;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> map) {
			var go = (GameObject)original.MemberwiseClone ();
			map [original] = go;
			go.components = new List<Component> ();
			foreach (Component c in original.components) {
				var cc = (Component)c.MemberwiseClone ();
				map [c] = cc;
				go.components.Add (cc);
				Engine.awake.Add (cc);
			}
			Engine.objects.Add (go);
			var children = new List<Transform> ();
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, map);
				children.Add ((Transform)map [child]);
			}
			((Transform)map [original.transform]).children = children;
			return go;
		}

		public static void Destroy (Object obj) { DestroyObject (obj, 0); }
		public static void DestroyObject (Object obj, float t) {
			if (obj) {
				Engine.destroy.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
			}
		}
		/// <summary>
		/// Only a GameObject is accepted here; Unity also takes a component and keeps that
		/// component's game object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).dontDestroy = true; }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true, dontDestroy;
		internal List<Component> components = new List<Component> ();
		public Transform transform;

		/// <summary>Creates the object in the loaded scene; the host calls this to build scenes.</summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			Engine.awake.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Light light { get { return GetComponent<Light> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }

		/// <summary>
		/// Matches the name only; Unity's Find also takes a path with slashes, which here finds
		/// nothing unless an object's name holds those slashes.
		/// </summary>
		public static GameObject Find (string name) {
			foreach (GameObject go in Engine.objects) {
				if (go.name == name && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		/// <summary>
		/// An unknown tag gives an empty array in this stub; Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}

		public void SendMessage (string methodName) { SendMessage (methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				received |= c is MonoBehaviour && ((MonoBehaviour)c).Call (methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Light light { get { return gameObject.light; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public void SendMessage (string methodName) { gameObject.SendMessage (methodName); }
		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage (methodName, value, options); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) { Debug.Log (message); }

		/// <summary>Calls a message method, private or public, as the engine does; an exception is logged, not thrown.</summary>
		internal bool Call (string methodName, object value = null) {
			foreach (MethodInfo m in GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (m.Name == methodName && m.GetParameters ().Length <= 1) {
					try {
						m.Invoke (this, m.GetParameters ().Length == 0 ? null : new object[] { value });
					} catch (TargetInvocationException e) {
						Debug.LogError (e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " in " + GetType ().Name + "." + methodName);
					}
					return true;
				}
			}
			return false;
		}
	}

	public class Transform : Component {
		Transform _parent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the local position, so the host places children after parenting.</summary>
		public Transform parent {
			get { return _parent; }
			// The local position and rotation stay as they are, so the world position moves with
			// the new parent; Unity's parent property keeps the world position instead.
			set {
				if (_parent != null) {
					_parent.children.Remove (this);
				}
				_parent = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public Transform FindChild (string name) {
			return children.Find (child => child.name == name);
		}
	}
}
