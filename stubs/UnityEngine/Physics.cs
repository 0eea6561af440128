// Stand-in for the engine's 2D and 3D physics: bodies move by their velocity, overlapping colliders
// (one of them on a body) send trigger and collision messages, and rays along z find colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;
		public bool useGravity = true;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Impulse) velocity += force / mass;
			else if (mode == ForceMode.VelocityChange) velocity += force;
			else velocity += force / (mode == ForceMode.Acceleration ? 1f : mass) * Time.deltaTime;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1f;
		public bool isKinematic;
		public float gravityScale = 1f;

		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.deltaTime;
		}

		/// <summary>
		/// Empty here because bodies in this stub never sleep, while in Unity this wakes a sleeping
		/// body.
		/// </summary>
		public void WakeUp() { }
	}

	public class Collider : Component
	{
		internal bool isEnabled = true;
		public bool isTrigger;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		internal virtual Vector3 Extents { get { return Vector3.zero; } }
		internal virtual Vector3 Center { get { return Vector3.zero; } }

		internal Vector3 Min { get { return transform.TransformPoint(Center) - Extents; } }
		internal Vector3 Max { get { return transform.TransformPoint(Center) + Extents; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return center; } }
		/// <summary>
		/// Rotation is not applied, so the box stays aligned with the world axes, while Unity's box
		/// collider turns with its transform.
		/// </summary>
		internal override Vector3 Extents { get { Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 Center { get { return center; } }
		/// <summary>
		/// The sphere is treated as a cube whose side is twice the scaled radius for overlap and
		/// ray tests, so its corners count as touching here, unlike Unity's true sphere.
		/// </summary>
		internal override Vector3 Extents { get { Vector3 s = transform.lossyScale; float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); return new Vector3(r, r, r); } }
	}

	public class Collider2D : Component
	{
		internal bool isEnabled = true;
		public bool isTrigger;
		public Vector2 center;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		internal Vector2 WorldCenter { get { return transform.TransformPoint(center); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal Vector2 Extents
		{
			// Rotation is ignored here as in 3D, so this box stays aligned with the world axes,
			// unlike in Unity.
			get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2f, Math.Abs(size.y * s.y) / 2f); }
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Collider2D collider;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
		public Collider collider;
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);
		internal static readonly HashSet<long> ignored = new HashSet<long>();

		public static void IgnoreCollision(Collider2D a, Collider2D b) { IgnoreCollision(a, b, true); }

		public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore)
		{
			if (a == null || b == null) return;
			if (ignore) ignored.Add(Physics.Key(a, b)); else ignored.Remove(Physics.Key(a, b));
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly HashSet<long> ignored = new HashSet<long>();
		static Dictionary<long, Component[]> touching = new Dictionary<long, Component[]>();
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, object> ids = new System.Runtime.CompilerServices.ConditionalWeakTable<object, object>();
		static int nextId;

		static int Id(object o) { return (int)ids.GetValue(o, k => (object)++nextId); }

		internal static long Key(object a, object b)
		{
			long x = Id(a), y = Id(b);
			return x < y ? (x << 32) | y : (y << 32) | x;
		}

		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }

		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (a == null || b == null) return;
			if (ignore) ignored.Add(Key(a, b)); else ignored.Remove(Key(a, b));
		}

		internal static T Body<T>(Component c) where T : Component
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				T body = t.gameObject.GetComponent<T>();
				if (body != null) return body;
			}
			return null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			RaycastHit[] hits = RaycastAll(ray, distance);
			hit = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) { return RaycastAll(new Ray(origin, direction), distance); }

		/// <summary>Rays go along z, as a camera looking at the game's plane casts them.</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			// ray.direction is never read, so a ray pointing elsewhere still finds the same
			// colliders, unlike Unity. A collider whose front face lies behind the origin is hit
			// at distance 0, because of the Math.Max below.
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject go in Engine.Objects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					if (!c.enabled) continue;
					Vector3 min = c.Min, max = c.Max;
					if (ray.origin.x < min.x || ray.origin.x > max.x || ray.origin.y < min.y || ray.origin.y > max.y) continue;
					float d = Math.Max(0f, min.z - ray.origin.z);
					if (d > distance) continue;
					hits.Add(new RaycastHit { collider = c, distance = d, point = new Vector3(ray.origin.x, ray.origin.y, ray.origin.z + d) });
				}
			}
			// Hits come sorted nearest first here, whereas Unity leaves the order of RaycastAll
			// results undefined.
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		/// <summary>Runs the frame's physics in fixed steps of at most 0.02 seconds, as the engine does.</summary>
		internal static void Step(float dt)
		{
			int steps = Math.Max(1, (int)Math.Ceiling(dt / 0.02f));
			for (int i = 0; i < steps; i++) FixedStep(dt / steps);
		}

		static void FixedStep(float dt)
		{
			List<Component> colliders = new List<Component>();
			foreach (GameObject go in Engine.Objects())
			{
				if (!go.activeInHierarchy) continue;
				Rigidbody2D body2D = go.GetComponent<Rigidbody2D>();
				if (body2D != null && !body2D.isKinematic)
				{
					body2D.velocity += Physics2D.gravity * body2D.gravityScale * dt;
					go.transform.position += (Vector3)(body2D.velocity * dt);
					if (body2D.angularVelocity != 0f) go.transform.Rotate(0f, 0f, body2D.angularVelocity * dt);
				}
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null && !body.isKinematic)
				{
					if (body.useGravity) body.velocity += gravity * dt;
					go.transform.position += body.velocity * dt;
				}
				foreach (Component c in go.components)
					if ((c is Collider && ((Collider)c).enabled) || (c is Collider2D && ((Collider2D)c).enabled)) colliders.Add(c);
			}
			Dictionary<long, Component[]> now = new Dictionary<long, Component[]>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Component a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject) continue;
					bool flat = a is Collider2D;
					if (flat != b is Collider2D) continue;
					if (flat ? Body<Rigidbody2D>(a) == null && Body<Rigidbody2D>(b) == null : Body<Rigidbody>(a) == null && Body<Rigidbody>(b) == null) continue;
					long key = Key(a, b);
					if ((flat ? Physics2D.ignored : ignored).Contains(key)) continue;
					// Overlapping colliders only get messages here. Nothing pushes them apart or
					// changes their velocities, unlike Unity, which resolves non-trigger contacts.
					if (!(flat ? Overlap2D((Collider2D)a, (Collider2D)b) : Overlap3D((Collider)a, (Collider)b))) continue;
					now[key] = new Component[] { a, b };
					// Only the Enter and Exit phases are sent, while Unity also sends
					// OnCollisionStay and OnTriggerStay on each step that a pair keeps touching.
					if (!touching.ContainsKey(key)) { Enter(a, b, "Enter"); if (a && b) Enter(b, a, "Enter"); }
				}
			}
			foreach (KeyValuePair<long, Component[]> pair in touching)
				if (!now.ContainsKey(pair.Key) && pair.Value[0] && pair.Value[1]) { Enter(pair.Value[0], pair.Value[1], "Exit"); Enter(pair.Value[1], pair.Value[0], "Exit"); }
			touching = now;
		}

		static void Enter(Component self, Component other, string phase)
		{
			if (!self.gameObject.activeInHierarchy) return;
			Component body = self is Collider2D ? (Component)Body<Rigidbody2D>(self) : Body<Rigidbody>(self);
			if (body != null && body.gameObject != self.gameObject) Message(body.gameObject, self, other, phase);
			Message(self.gameObject, self, other, phase);
		}

		static void Message(GameObject target, Component self, Component other, string phase)
		{
			if (self is Collider2D)
			{
				Collider2D s = (Collider2D)self, o = (Collider2D)other;
				if (s.isTrigger || o.isTrigger) target.SendMessage("OnTrigger" + phase + "2D", o, SendMessageOptions.DontRequireReceiver);
				else target.SendMessage("OnCollision" + phase + "2D", new Collision2D { gameObject = other.gameObject, collider = o }, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				Collider s = (Collider)self, o = (Collider)other;
				if (s.isTrigger || o.isTrigger) target.SendMessage("OnTrigger" + phase, o, SendMessageOptions.DontRequireReceiver);
				else target.SendMessage("OnCollision" + phase, new Collision { gameObject = other.gameObject, collider = o }, SendMessageOptions.DontRequireReceiver);
			}
		}

		static bool Overlap3D(Collider a, Collider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		static bool Overlap2D(Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D && b is CircleCollider2D)
				return Vector2.Distance(a.WorldCenter, b.WorldCenter) <= ((CircleCollider2D)a).WorldRadius + ((CircleCollider2D)b).WorldRadius;
			if (a is CircleCollider2D) return CircleBox((CircleCollider2D)a, b);
			if (b is CircleCollider2D) return CircleBox((CircleCollider2D)b, a);
			Vector2 ea = Extents(a), eb = Extents(b), d = a.WorldCenter - b.WorldCenter;
			return Math.Abs(d.x) <= ea.x + eb.x && Math.Abs(d.y) <= ea.y + eb.y;
		}

		static Vector2 Extents(Collider2D c) { return c is BoxCollider2D ? ((BoxCollider2D)c).Extents : Vector2.zero; }

		static bool CircleBox(CircleCollider2D circle, Collider2D box)
		{
			Vector2 e = Extents(box), c = box.WorldCenter, p = circle.WorldCenter;
			Vector2 closest = new Vector2(Mathf.Clamp(p.x, c.x - e.x, c.x + e.x), Mathf.Clamp(p.y, c.y - e.y, c.y + e.y));
			return Vector2.Distance(p, closest) <= circle.WorldRadius;
		}
	}
}
