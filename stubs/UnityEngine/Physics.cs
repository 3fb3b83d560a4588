// Stand-in for Unity's physics, plain: no gravity or drag, colliders are boxes around their
// transform, forces move a non-kinematic Rigidbody each fixed step, and overlapping boxes send
// the trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;
		public bool isKinematic;
		Vector3 force;

		public void AddForce(Vector3 f) { force += f; }
		public void AddRelativeForce(Vector3 f) { force += transform.rotation * f; }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }

		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity += force * (dt / mass);
				transform.position += velocity * dt;
			}
			force = Vector3.zero;
		}
	}

	/// <summary>
	/// A box of the given size around its transform's position.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal Vector3 Extents
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			}
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position, e = Extents + other.Extents;
			return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z;
		}
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics
	{
		internal static HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();

		/// <summary>
		/// Hits the nearest box along the ray within the distance.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			foreach (Collider c in Colliders())
			{
				Vector3 min = c.transform.position - c.Extents, max = c.transform.position + c.Extents;
				float near = 0f, far = distance;
				bool missed = false;
				for (int axis = 0; axis < 3 && !missed; axis++)
				{
					float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis), lo = Axis(min, axis), hi = Axis(max, axis);
					if (Math.Abs(d) < 1e-8f)
					{
						missed = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					missed = near > far;
				}
				if (!missed && (!hit.collider || near < hit.distance))
					hit = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
			}
			return hit.collider;
		}

		static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		static List<Collider> Colliders()
		{
			var found = new List<Collider>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy) found.AddRange(go.components.FindAll(c => c is Collider && !c.destroyed).ConvertAll(c => (Collider)c));
			return found;
		}

		/// <summary>
		/// One fixed step: bodies move, then boxes that start, keep or stop overlapping send
		/// OnTriggerEnter, OnTriggerStay and OnTriggerExit (when one is a trigger) or OnCollisionEnter
		/// (when both are solid and one has a Rigidbody), to both objects.
		/// </summary>
		internal static void Step(float dt)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Rigidbody body = go.activeInHierarchy ? go.rigidbody : null;
				if (body) body.Step(dt);
			}
			List<Collider> colliders = Colliders();
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					var pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					bool isNew = !contacts.Contains(pair);
					if (a.isTrigger || b.isTrigger) Both(a, b, isNew ? "OnTriggerEnter" : "OnTriggerStay", false);
					else if (isNew && (a.rigidbody || b.rigidbody)) Both(a, b, "OnCollisionEnter", true);
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in contacts)
			{
				if (!now.Contains(pair) && pair.Key && pair.Value && (pair.Key.isTrigger || pair.Value.isTrigger))
					Both(pair.Key, pair.Value, "OnTriggerExit", false);
			}
			contacts = now;
		}

		static void Both(Collider a, Collider b, string message, bool collision)
		{
			a.gameObject.Send(message, new object[] { collision ? (object)new Collision { collider = b } : b }, true);
			b.gameObject.Send(message, new object[] { collision ? (object)new Collision { collider = a } : a }, true);
		}
	}
}
