// Stand-in for the Unity engine's physics: a Rigidbody moves by the forces added to it (no
// gravity), colliders are axis-aligned boxes around their object, each fixed step sends the
// trigger and collision messages, Raycast hits the nearest box on the mask. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, VelocityChange }

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public float mass = 1;
		Vector3 acceleration;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.VelocityChange) velocity += force;
			else acceleration += force / mass;
		}

		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * force, mode);

		internal void Step(float dt)
		{
			velocity += acceleration * dt;
			acceleration = Vector3.zero;
			velocity *= Mathf.Clamp01(1 - drag * dt);
			transform.position += velocity * dt;
		}
	}

	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool Contains(Vector3 p)
		{
			Vector3 c = transform.position;
			return System.Math.Abs(p.x - c.x) <= size.x / 2 && System.Math.Abs(p.y - c.y) <= size.y / 2 && System.Math.Abs(p.z - c.z) <= size.z / 2;
		}

		internal bool Overlaps(Collider o)
		{
			Vector3 d = transform.position - o.transform.position;
			return System.Math.Abs(d.x) * 2 < size.x + o.size.x && System.Math.Abs(d.y) * 2 < size.y + o.size.y && System.Math.Abs(d.z) * 2 < size.z + o.size.z;
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy && go.collider != null) list.Add(go.collider);
			return list;
		}

		internal static void Forget(GameObject go) => touching.RemoveWhere(p => p.Item1.gameObject == go || p.Item2.gameObject == go);

		internal static void Step()
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy && go.rigidbody != null) go.rigidbody.Step(Engine.fixedDeltaTime);
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if ((a.rigidbody == null && b.rigidbody == null) || !a.Overlaps(b)) continue;
					now.Add((a, b));
					bool entered = !touching.Contains((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						if (entered) Send(a, b, "OnTriggerEnter");
						Send(a, b, "OnTriggerStay");
					}
					else if (entered)
					{
						// For solid pairs only OnCollisionEnter is sent here, while Unity also
						// sends OnCollisionStay and OnCollisionExit.
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
					}
				}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger)) Send(a, b, "OnTriggerExit");
			touching = now;
		}

		static void Send(Collider a, Collider b, string message)
		{
			a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
		}

		static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

		// The nearest box on the mask that the ray enters within maxDistance; a box holding the
		// origin is passed over.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.Contains(origin)) continue;
				Vector3 min = c.transform.position - c.size / 2, max = c.transform.position + c.size / 2;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				Vector3 normal = Vector3.zero;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = Axis(origin, axis), v = Axis(d, axis), lo = Axis(min, axis), hi = Axis(max, axis);
					if (System.Math.Abs(v) < 1e-6f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					if (t1 > t2) (t1, t2) = (t2, t1);
					if (t1 > enter)
					{
						enter = t1;
						normal = new Vector3(axis == 0 ? -Mathf.Sign(v) : 0, axis == 1 ? -Mathf.Sign(v) : 0, axis == 2 ? -Mathf.Sign(v) : 0);
					}
					exit = System.Math.Min(exit, t2);
				}
				if (miss || enter > exit || enter < 0 || enter > best) continue;
				best = enter;
				hitInfo = new RaycastHit { point = origin + d * enter, normal = normal, distance = enter, collider = c };
			}
			return hitInfo.collider != null;
		}
	}
}
