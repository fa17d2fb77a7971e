// Stand-in for Unity's physics (UnityEngine is not on these machines): bodies slide in the horizontal
// plane and slow by their drag, spheres bounce apart, triggers report entries; rays and overlaps
// against spheres and axis-aligned boxes, and 2D boxes under a point.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Imitates Unity's physics only as far as the tests need: Physics.Step, called by the stub
	/// engine each frame, moves rigidbodies, separates sphere pairs and raises trigger entries,
	/// while the query methods scan every active collider.
	/// </summary>
	public class Collision {
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public float drag;
		public bool freezeRotation;

		/// <summary>The force acts for one fixed step; the body does not spin.</summary>
		public void AddForceAtPosition (Vector3 force, Vector3 position) {
			velocity = velocity + force / mass * Time.fixedDeltaTime;
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class Collider2D : Component {
	}

	/// <summary>Centred on its transform.</summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}

	public static class Physics {
		static HashSet<KeyValuePair<Collider, Collider>> _inside = new HashSet<KeyValuePair<Collider, Collider>> ();

		internal static void Step (float dt) {
			List<Rigidbody> bodies = Engine.All<Rigidbody> ();
			foreach (Rigidbody b in bodies) {
				// Unlike Unity, there is no gravity and no vertical motion: every body's y
				// velocity is zeroed each step.
				b.velocity.y = 0;
				b.transform.position = b.transform.position + b.velocity * dt;
				b.velocity = b.velocity * Mathf.Max (0, 1 - b.drag * dt);
			}
			for (int i = 0; i < bodies.Count; i++) {
				for (int j = i + 1; j < bodies.Count; j++) {
					Bounce (bodies [i], bodies [j]);
				}
			}
			List<Collider> colliders = Engine.All<Collider> ();
			foreach (Rigidbody b in bodies) {
				var own = b.GetComponent<SphereCollider> ();
				foreach (Collider trigger in colliders) {
					if (own == null || !trigger.isTrigger || trigger.gameObject == b.gameObject) {
						continue;
					}
					var pair = new KeyValuePair<Collider, Collider> (trigger, own);
					if (!Overlaps (trigger, own.transform.position, own.radius)) {
						_inside.Remove (pair);
					} else if (_inside.Add (pair)) {
						// Unity sends OnTriggerEnter to both objects of the pair; this stub sends
						// it only to the trigger, only for rigidbodies with a SphereCollider, and
						// never sends OnTriggerExit or OnTriggerStay.
						trigger.SendMessage ("OnTriggerEnter", own, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}

		/// <summary>Equal-mass elastic bounce of two touching spheres that move toward each other.</summary>
		static void Bounce (Rigidbody a, Rigidbody b) {
			var sa = a.GetComponent<SphereCollider> ();
			var sb = b.GetComponent<SphereCollider> ();
			if (sa == null || sb == null || sa.isTrigger || sb.isTrigger) {
				return;
			}
			Vector3 d = b.transform.position - a.transform.position;
			float dist = d.magnitude, overlap = sa.radius + sb.radius - dist;
			if (overlap <= 0 || dist == 0) {
				return;
			}
			Vector3 n = d / dist;
			a.transform.position = a.transform.position - n * (overlap / 2);
			b.transform.position = b.transform.position + n * (overlap / 2);
			float closing = Vector3.Dot (a.velocity - b.velocity, n);
			if (closing > 0) {
				a.velocity = a.velocity - n * closing;
				b.velocity = b.velocity + n * closing;
				a.SendMessage ("OnCollisionEnter", new Collision { gameObject = b.gameObject }, SendMessageOptions.DontRequireReceiver);
				b.SendMessage ("OnCollisionEnter", new Collision { gameObject = a.gameObject }, SendMessageOptions.DontRequireReceiver);
			}
		}

		static bool Overlaps (Collider c, Vector3 center, float radius) {
			if (c is SphereCollider) {
				return Vector3.Distance (c.transform.position, center) < ((SphereCollider)c).radius + radius;
			}
			var box = (BoxCollider)c;
			// Box bounds here ignore the transform's rotation and scale, which Unity's colliders
			// follow.
			Vector3 min = box.transform.position + box.center - box.size / 2, max = min + box.size;
			var closest = new Vector3 (Mathf.Clamp (center.x, min.x, max.x), Mathf.Clamp (center.y, min.y, max.y), Mathf.Clamp (center.z, min.z, max.z));
			return Vector3.Distance (closest, center) < radius;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			return Engine.All<Collider> ().FindAll (c => Overlaps (c, position, radius)).ToArray ();
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) {
			return Raycast (ray.origin, ray.direction, out hitInfo, distance);
		}

		/// <summary>The nearest collider in front of the origin, triggers included.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.All<Collider> ()) {
				float t = Distance (c, origin, d);
				if (t >= 0 && t <= distance && (hitInfo.collider == null || t < hitInfo.distance)) {
					hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>How far along the ray it enters the collider, or -1.</summary>
		static float Distance (Collider c, Vector3 o, Vector3 d) {
			if (c is SphereCollider) {
				Vector3 m = o - c.transform.position;
				float r = ((SphereCollider)c).radius, b = Vector3.Dot (m, d), disc = b * b - (Vector3.Dot (m, m) - r * r);
				return disc < 0 ? -1 : -b - Mathf.Sqrt (disc);
			}
			var box = (BoxCollider)c;
			Vector3 min = box.transform.position + box.center - box.size / 2, max = min + box.size;
			float near = float.MinValue, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (ds [i] == 0) {
					if (os [i] < mins [i] || os [i] > maxs [i]) {
						return -1;
					}
					continue;
				}
				float t1 = (mins [i] - os [i]) / ds [i], t2 = (maxs [i] - os [i]) / ds [i];
				near = Mathf.Max (near, Mathf.Min (t1, t2));
				far = Mathf.Min (far, Mathf.Max (t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public static class Physics2D {
		/// <summary>The 2D box under the origin; the direction is along the view, so only the point counts.</summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			Collider2D found = Engine.All<BoxCollider2D> ().Find (box =>
				Mathf.Abs (origin.x - box.transform.position.x) <= box.size.x / 2 && Mathf.Abs (origin.y - box.transform.position.y) <= box.size.y / 2);
			return new RaycastHit2D { collider = found };
		}
	}
}
