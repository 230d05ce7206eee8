// Part of a plain stand-in for the Unity engine, written for this project's scripts: plain box physics, rays and cameras.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	// Mass 1, no gravity: each fixed step adds the forces given since the last one, then moves by the velocity
	// (a frozen axis neither moves nor keeps a velocity).
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		internal Vector3 force;

		public void AddForce(Vector3 f) { force += f; }
		public void AddForce(float x, float y, float z) { force += new Vector3(x, y, z); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The Rigidbody on this object or the nearest parent with one.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if ((object)rb != null) return rb;
				}
				return null;
			}
		}
	}

	// An axis-aligned box around the object's position (its rotation is not used).
	public sealed class BoxCollider : Collider
	{
		static int lastId;
		internal readonly int id = ++lastId;
		public Vector3 size = Vector3.one;
		public Vector3 center;

		internal void GetBox(out Vector3 min, out Vector3 max)
		{
			Transform t = transform;
			Vector3 s = t.lossyScale;
			Vector3 c = t.position + Vector3.Scale(center, s);
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			min = c - half;
			max = c + half;
		}
	}

	public sealed class Collision
	{
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }

		internal Collision(Collider other) { collider = other; }
	}

	public struct Ray
	{
		Vector3 o, d;

		public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }

		public Vector3 origin { get { return o; } set { o = value; } }
		public Vector3 direction { get { return d; } set { d = value.normalized; } }
		public Vector3 GetPoint(float distance) { return o + d * distance; }
		public override string ToString() { return "Origin: " + o + ", Dir: " + d; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return (object)collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return (object)collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		static readonly bool[,] ignored = new bool[32, 32];
		static HashSet<long> touching = new HashSet<long>(), touchingNow = new HashSet<long>();

		struct Box
		{
			public BoxCollider col;
			public Rigidbody body;
			public Vector3 min, max;
		}
		static Box[] boxes = new Box[64];

		struct Contact
		{
			public Box a, b;
			public bool trigger;
		}
		static readonly List<Contact> entered = new List<Contact>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (layer1 < 0 || layer1 > 31 || layer2 < 0 || layer2 > 31) throw new ArgumentException("Layer numbers must be between 0 and 31");
			ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;
		}

		internal static void ClearLayers() { Array.Clear(ignored, 0, ignored.Length); }
		internal static void ClearContacts() { touching.Clear(); touchingNow.Clear(); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }

		// The nearest box the ray enters (triggers too; not layer 2, "Ignore Raycast", nor a box the ray starts in).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			float best = distance;
			Vector3 o = ray.origin, d = ray.direction;
			List<BoxCollider> all = Engine.colliders;
			for (int i = 0; i < all.Count; i++)
			{
				BoxCollider bc = all[i];
				if (bc.destroyed || !bc.enabled || bc.gameObject.layer == 2 || !bc.gameObject.activeInHierarchy) continue;
				Vector3 min, max;
				bc.GetBox(out min, out max);
				float tin = float.NegativeInfinity, tout = float.PositiveInfinity;
				if (!Slab(o.x, d.x, min.x, max.x, ref tin, ref tout) || !Slab(o.y, d.y, min.y, max.y, ref tin, ref tout)
					|| !Slab(o.z, d.z, min.z, max.z, ref tin, ref tout)) continue;
				if (tin < 0f || tin > best) continue;
				best = tin;
				found = true;
				hitInfo = new RaycastHit { point = ray.GetPoint(tin), distance = tin, collider = bc };
			}
			return found;
		}

		static bool Slab(float o, float d, float min, float max, ref float tin, ref float tout)
		{
			if (Math.Abs(d) < 1e-12f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
			if (t1 > tin) tin = t1;
			if (t2 < tout) tout = t2;
			return tin <= tout;
		}

		// One fixed step: move the bodies, then the first step two boxes overlap, tell both sides.
		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = Engine.bodies;
			for (int i = 0; i < bodies.Count; i++)
			{
				Rigidbody rb = bodies[i];
				if (rb.destroyed || !rb.gameObject.activeInHierarchy) continue;
				rb.velocity += rb.force * dt;
				rb.force = Vector3.zero;
				Vector3 v = rb.velocity;
				RigidbodyConstraints c = rb.constraints;
				if ((c & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
				if ((c & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
				if ((c & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
				rb.velocity = v;
				if (v.x != 0f || v.y != 0f || v.z != 0f) rb.transform.position += v * dt;
			}

			List<BoxCollider> all = Engine.colliders;
			if (boxes.Length < all.Count) boxes = new Box[all.Count * 2];
			int n = 0;
			for (int i = 0; i < all.Count; i++)
			{
				BoxCollider bc = all[i];
				if (bc.destroyed || !bc.enabled || !bc.gameObject.activeInHierarchy) continue;
				Box b = new Box { col = bc, body = bc.attachedRigidbody };
				bc.GetBox(out b.min, out b.max);
				boxes[n++] = b;
			}

			touchingNow.Clear();
			entered.Clear();
			for (int i = 0; i < n; i++)
			{
				Box a = boxes[i];
				for (int j = i + 1; j < n; j++)
				{
					Box b = boxes[j];
					if ((object)a.body == null && (object)b.body == null || ReferenceEquals(a.body, b.body)) continue;
					if (a.max.x <= b.min.x || a.min.x >= b.max.x || a.max.y <= b.min.y || a.min.y >= b.max.y
						|| a.max.z <= b.min.z || a.min.z >= b.max.z) continue;
					GameObject ga = a.col.gameObject, gb = b.col.gameObject;
					if (ignored[ga.layer & 31, gb.layer & 31] || Above(ga, gb) || Above(gb, ga)) continue;
					long key = a.col.id < b.col.id ? ((long)a.col.id << 32) | (uint)b.col.id : ((long)b.col.id << 32) | (uint)a.col.id;
					touchingNow.Add(key);
					if (!touching.Contains(key)) entered.Add(new Contact { a = a, b = b, trigger = a.col.isTrigger || b.col.isTrigger });
				}
			}
			HashSet<long> swap = touching;
			touching = touchingNow;
			touchingNow = swap;

			// Only the Enter messages are sent, on the first step of an overlap; Unity also sends
			// Stay and Exit messages. Overlapping boxes are never pushed apart either, while Unity
			// separates colliders that are not triggers.
			if (entered.Count == 0) return;
			Contact[] now = entered.ToArray();
			foreach (Contact c in now)
			{
				if (c.trigger)
				{
					Tell(c.a, true, c.b.col);
					Tell(c.b, true, c.a.col);
				}
				else
				{
					Tell(c.a, false, new Collision(c.b.col));
					Tell(c.b, false, new Collision(c.a.col));
				}
			}
		}

		static bool Above(GameObject parent, GameObject child)
		{
			for (Transform t = child.transform.parent; t != null; t = t.parent)
				if (ReferenceEquals(t, parent.transform)) return true;
			return false;
		}

		// To the collider's object and, when it is another (parent) object, its body's object.
		static void Tell(Box side, bool trigger, object about)
		{
			GameObject go = side.col.gameObject;
			Tell(go, trigger, about);
			if ((object)side.body != null && !ReferenceEquals(side.body.gameObject, go)) Tell(side.body.gameObject, trigger, about);
		}

		// Like Unity, disabled scripts hear these too.
		static void Tell(GameObject go, bool trigger, object about)
		{
			if (go.destroyed) return;
			List<Component> cs = go.components;
			for (int i = 0; i < cs.Count; i++)
			{
				MonoBehaviour mb = cs[i] as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				System.Reflection.MethodInfo m = trigger ? mb.info.onTriggerEnter : mb.info.onCollisionEnter;
				if (m != null) Engine.Call(mb, m, about, true);
			}
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				List<Camera> all = Engine.cameras;
				for (int i = 0; i < all.Count; i++)
				{
					Camera c = all[i];
					if (!c.destroyed && c.enabled && c.gameObject.tag == "MainCamera" && c.gameObject.activeInHierarchy) return c;
				}
				return null;
			}
		}

		// A perspective projection: pixel (0,0) is the bottom left, the ray starts on the near plane.
		public Ray ScreenPointToRay(Vector3 position)
		{
			double tan = Math.Tan(fieldOfView * 0.5 * Math.PI / 180.0);
			float px = (float)((2.0 * position.x / Screen.width - 1.0) * tan * aspect);
			float py = (float)((2.0 * position.y / Screen.height - 1.0) * tan);
			Vector3 local = new Vector3(px, py, 1f);
			Quaternion r = transform.rotation;
			return new Ray(transform.position + r * (local * nearClipPlane), r * local);
		}

		// The inverse: x, y in pixels, z the distance in front of the camera along its view.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			double tan = Math.Tan(fieldOfView * 0.5 * Math.PI / 180.0);
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			double sx = (local.x / (local.z * tan * aspect) + 1.0) * 0.5 * Screen.width;
			double sy = (local.y / (local.z * tan) + 1.0) * 0.5 * Screen.height;
			return new Vector3((float)sx, (float)sy, local.z);
		}
	}
}
