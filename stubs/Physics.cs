// Stand-in of the Unity engine (UnityEngine): 2D colliders, bodies and trigger messages.
// No forces, no gravity, no collisions: bodies move by their velocity and triggers report overlaps.
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	// One physics step a frame, after FixedUpdate.
	internal static class Physics2D {
		internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		internal static void step() {
			List<(BoxCollider2D c, Rigidbody2D body)> cols = new List<(BoxCollider2D, Rigidbody2D)>();
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			foreach (GameObject g in Engine.active()) {
				Rigidbody2D rb = g.GetComponent<Rigidbody2D>();
				if (rb is not null) bodies.Add(rb);
			}
			foreach (Rigidbody2D rb in bodies) rb.transform.position = rb.transform.position + (Vector3)rb.velocity * Time.deltaTime;
			// A collider belongs to the body on its own object, else to the nearest one above it.
			foreach (GameObject g in Engine.active()) {
				Rigidbody2D body = null;
				for (Transform t = g.tf; t is not null && body is null; t = t.par) body = t.go.GetComponent<Rigidbody2D>();
				foreach (BoxCollider2D c in g.GetComponents<BoxCollider2D>()) if (c.enabled) cols.Add((c, body));
			}
			HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
			List<(Rigidbody2D, Collider2D)> enter = new List<(Rigidbody2D, Collider2D)>();
			foreach ((BoxCollider2D a, Rigidbody2D ba) in cols) {
				if (ba is null) continue;
				foreach ((BoxCollider2D b, Rigidbody2D bb) in cols) {
					if (bb == ba || !(a.isTrigger || b.isTrigger) || !overlap(a, b)) continue;
					touching.Add((a, b));
					if (!contacts.Contains((a, b))) enter.Add((ba, b));
				}
			}
			contacts = touching;
			// OnTriggerEnter2D(other) to the scripts on the body's object when an overlap starts.
			foreach ((Rigidbody2D body, Collider2D other) in enter)
				if (body) foreach (MonoBehaviour mb in body.gameObject.GetComponents<MonoBehaviour>()) Engine.send(mb, "OnTriggerEnter2D", other);
		}

		// World boxes: center = position + offset * lossyScale, size = size * |lossyScale|.
		static bool overlap(BoxCollider2D a, BoxCollider2D b) {
			Vector3 sa = a.transform.lossyScale, sb = b.transform.lossyScale;
			Vector3 pa = a.transform.position, pb = b.transform.position;
			float dx = pa.x + a.offset.x * sa.x - pb.x - b.offset.x * sb.x, dy = pa.y + a.offset.y * sa.y - pb.y - b.offset.y * sb.y;
			return System.Math.Abs(dx) * 2 < a.size.x * System.Math.Abs(sa.x) + b.size.x * System.Math.Abs(sb.x)
				&& System.Math.Abs(dy) * 2 < a.size.y * System.Math.Abs(sa.y) + b.size.y * System.Math.Abs(sb.y);
		}
	}
}
