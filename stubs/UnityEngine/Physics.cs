// Stand-in for the Unity engine: physics without forces. Colliders are spheres, bodies move by
// their velocity, and overlaps give trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public bool detectCollisions = true;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Rigidbody rigidbody;
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders () {
			List<Collider> list = new List<Collider>();
			foreach (GameObject g in Host.scene) {
				if (g.dead || !g.activeInHierarchy) continue;
				foreach (Component c in g.components) {
					if (c is Collider k && k.enabled && !k.destroyed) list.Add(k);
				}
			}
			return list;
		}

		internal static void Step (float dt) {
			foreach (GameObject g in Host.scene.ToArray()) {
				Rigidbody r = g.activeInHierarchy ? g.GetComponent<Rigidbody>() : null;
				if (r != null) g.transform.position += r.velocity * dt;
			}
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == rb || (ra != null && !ra.detectCollisions) || (rb != null && !rb.detectCollisions)) continue;
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius) continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					if (touching.Contains((a, b))) {
						if (trigger) Both(a, b, "OnTriggerStay");
					} else if (trigger) {
						Both(a, b, "OnTriggerEnter");
					} else {
						// Only OnCollisionEnter is sent for solid contacts: there is no
						// OnCollisionStay or OnCollisionExit, which Unity sends while contact
						// lasts and when it ends.
						Host.Message(a.gameObject, "OnCollisionEnter", new object[] { new Collision { gameObject = b.gameObject, rigidbody = rb } });
						Host.Message(b.gameObject, "OnCollisionEnter", new object[] { new Collision { gameObject = a.gameObject, rigidbody = ra } });
					}
				}
			}
			foreach ((Collider a, Collider b) in touching) {
				if (!now.Contains((a, b)) && a && b && (a.isTrigger || b.isTrigger)) Both(a, b, "OnTriggerExit");
			}
			touching = now;
		}
		static void Both (Collider a, Collider b, string message) {
			if (a) Host.Message(a.gameObject, message, new object[] { b });
			if (b) Host.Message(b.gameObject, message, new object[] { a });
		}

		// The nearest collider sphere on the ray, skipping those the ray starts inside.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool hit = false;
			foreach (Collider c in Colliders()) {
				Vector3 to = c.transform.position - origin;
				if (to.magnitude < c.radius) continue;
				float along = Vector3.Dot(to, d), off = to.sqrMagnitude - along * along;
				if (along < 0 || off > c.radius * c.radius) continue;
				float t = along - (float)Math.Sqrt(c.radius * c.radius - off);
				if (t > best) continue;
				best = t;
				hit = true;
				hitInfo = new RaycastHit { transform = c.transform, point = origin + d * t, distance = t };
			}
			return hit;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	// Keeps what the car script sets; takes no part in collisions.
	public class WheelCollider : Component
	{
		public float steerAngle, motorTorque, brakeTorque;
		public float radius = 0.5f, suspensionDistance = 0.3f;

		// Turns a minute from the body's speed along the car's forward axis.
		public float rpm {
			get {
				Rigidbody body = attachedRigidbody;
				if (body == null) return 0;
				return Vector3.Dot(body.velocity, body.transform.forward) / (2 * (float)Math.PI * radius) * 60;
			}
		}
		// On the ground while the centre is within reach of the plane y = 0.
		public bool GetGroundHit (out WheelHit hit) {
			Vector3 p = transform.position;
			hit = new WheelHit { point = new Vector3(p.x, 0, p.z) };
			return p.y >= 0 && p.y <= radius + suspensionDistance;
		}
	}

	// Moves its object straight toward the destination each frame.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;
		bool going;

		public void SetDestination (Vector3 target) {
			destination = target;
			going = true;
		}
		public float remainingDistance { get { return going ? Vector3.Distance(transform.position, destination) : 0; } }

		void Update () {
			if (!going) return;
			Vector3 to = destination - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = to.magnitude <= step ? destination : transform.position + to.normalized * step;
		}
	}
}
