// Stands in for Unity's physics (UnityEngine): box colliders with raycasts and trigger enter, and a
// Rigidbody that moves its object under gravity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
		public Vector2 offset;

		internal Vector2 min { get { return center - extents; } }
		internal Vector2 max { get { return center + extents; } }
		Vector2 center { get { Vector3 s = transform.lossyScale; return (Vector2)transform.position + new Vector2 (offset.x * s.x, offset.y * s.y); } }
		Vector2 extents { get { Vector3 s = transform.lossyScale; return new Vector2 (Mathf.Abs (size.x * s.x), Mathf.Abs (size.y * s.y)) / 2; } }
	}

	// A marker: nothing here needs what it does in Unity.
	public class Rigidbody2D : Component {
	}

	public enum ForceMode { VelocityChange }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddForce (Vector3 force, ForceMode mode) { velocity += force; }
	}

	public struct RaycastHit2D {
		public Transform transform;
		internal float distance;
	}

	public static class Physics2D {
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();

		static List<BoxCollider2D> colliders () {
			return Object.FindObjectsOfType<BoxCollider2D> ().Where (c => c.enabled).ToList ();
		}

		// The colliders that the segment from origin, distance long, touches; nearest first.
		public static RaycastHit2D[] RaycastAll (Vector2 origin, Vector2 direction, float distance) {
			Vector2 d = direction.normalized;
			var hits = new List<RaycastHit2D> ();
			foreach (BoxCollider2D c in colliders ()) {
				float near = 0, far = distance;
				for (int axis = 0; axis < 2; axis++) {
					float o = axis == 0 ? origin.x : origin.y, v = axis == 0 ? d.x : d.y;
					float lo = axis == 0 ? c.min.x : c.min.y, hi = axis == 0 ? c.max.x : c.max.y;
					if (Mathf.Abs (v) < 1e-6f) {
						if (o < lo || o > hi)
							far = -1;
					} else {
						float t1 = (lo - o) / v, t2 = (hi - o) / v;
						near = System.Math.Max (near, System.Math.Min (t1, t2));
						far = System.Math.Min (far, System.Math.Max (t1, t2));
					}
				}
				if (near <= far)
					hits.Add (new RaycastHit2D { transform = c.transform, distance = near });
			}
			return hits.OrderBy (h => h.distance).ToArray ();
		}

		// One physics step: bodies move, and colliders that start to overlap get OnTriggerEnter2D.
		internal static void Step () {
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody> ()) {
				// Gravity acts on every active Rigidbody, with no useGravity or isKinematic switch
				// as Unity has.
				body.velocity += new Vector3 (0, -9.81f) * Time.deltaTime;
				body.transform.position += body.velocity * Time.deltaTime;
			}
			List<BoxCollider2D> all = colliders ();
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			// Every pair of enabled, active boxes that starts to overlap gets the call, with no
			// trigger flag or Rigidbody2D needed. Unity requires a trigger collider and a
			// Rigidbody2D on one of the pair.
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all [i].min.x < all [j].max.x && all [j].min.x < all [i].max.x && all [i].min.y < all [j].max.y && all [j].min.y < all [i].max.y)
						now.Add ((all [i], all [j]));
			foreach (var (a, b) in now.Except (touching).ToList ()) {
				Engine.Send (a.gameObject, "OnTriggerEnter2D", b);
				Engine.Send (b.gameObject, "OnTriggerEnter2D", a);
			}
			touching = now;
		}
	}
}
