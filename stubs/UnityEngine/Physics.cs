// Stand-in for the Unity engine: plain physics. Rigidbodies integrate forces, gravity, drag and constraints in
// the fixed step; colliders are boxes (world bounds); a moving body stops on top of a solid static collider;
// OnTriggerEnter/OnTriggerExit fire when bounds begin/end to overlap a trigger; Raycast hits bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints { FreezePositionX = 2, FreezeRotationY = 32, FreezeRotationZ = 64 }

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class PhysicMaterial : Object
	{
		public float bounciness;
		public float dynamicFriction = 0.6f;
		public float staticFriction = 0.6f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		internal Vector3 force, torque;

		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void AddForce(Vector3 f) { force += f; }
		public void AddTorque(Vector3 t) { torque += t; }
		public void AddTorque(float x, float y, float z) { torque += new Vector3(x, y, z); }
		/// <summary>
		/// Empty here, because Step always works out the inertia afresh from the body's
		/// BoxCollider; in Unity this resets a set tensor to one computed from the colliders.
		/// </summary>
		public void ResetInertiaTensor() { }
		public float maxAngularVelocity = 7f;
		// a solid box of the body's own collider, about its local axes (mass on each axis without one)
		internal Vector3 inertiaTensor
		{
			get
			{
				var b = GetComponent<BoxCollider>();
				if (b == null) return new Vector3(mass, mass, mass);
				Vector3 s = b.size;
				return mass / 12f * new Vector3(s.y * s.y + s.z * s.z, s.x * s.x + s.z * s.z, s.x * s.x + s.y * s.y);
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (var t = transform; t != null; t = t.parent) { var rb = t.GetComponent<Rigidbody>(); if (rb != null) return rb; }
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3(1, 1, 1);
		public override Bounds bounds
		{
			get
			{
				Vector3 h = size * 0.5f, min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
					min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
					max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float Touching = 0.02f;
		static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (var go in EngineLoop.Objects)
				if (go.activeInHierarchy) foreach (var c in go.GetComponents<Collider>()) if (c.enabled) list.Add(c);
			return list;
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 d = a.center - b.center, e = a.extents + b.extents;
			return Mathf.Abs(d.x) <= e.x + Touching && Mathf.Abs(d.y) <= e.y + Touching && Mathf.Abs(d.z) <= e.z + Touching;
		}

		internal static void Step(float dt)
		{
			var colliders = Colliders();
			foreach (var go in EngineLoop.Objects)
			{
				var rb = go.GetComponent<Rigidbody>();
				if (rb == null || !go.activeInHierarchy) continue;
				if (rb.isKinematic) { rb.force = rb.torque = rb.velocity = rb.angularVelocity = Vector3.zero; continue; }
				Vector3 accel = rb.force / rb.mass + gravity;
				rb.velocity = (rb.velocity + accel * dt) * Mathf.Clamp01(1f - rb.drag * dt);
				Vector3 localTorque = Quaternion.Inverse(rb.rotation) * rb.torque, inertia = rb.inertiaTensor;
				Vector3 angularAccel = rb.rotation * new Vector3(localTorque.x / inertia.x, localTorque.y / inertia.y, localTorque.z / inertia.z);
				rb.angularVelocity = (rb.angularVelocity + angularAccel * dt) * Mathf.Clamp01(1f - rb.angularDrag * dt);
				if (rb.angularVelocity.magnitude > rb.maxAngularVelocity) rb.angularVelocity = rb.angularVelocity.normalized * rb.maxAngularVelocity;
				rb.force = rb.torque = Vector3.zero;
				var c = rb.constraints;
				Vector3 v = rb.velocity, w = rb.angularVelocity;
				if ((c & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
				if ((c & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0;
				if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0;
				rb.velocity = v; rb.angularVelocity = w;
				go.transform.position += v * dt;
				if (w.magnitude > 0f)
					go.transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w.normalized) * go.transform.rotation;
				StopOnGround(rb, colliders);
			}
			Triggers(colliders);
		}

		// Resting on the ground also tips a tilted body onto its nearer face, upright or upside down, as the contact would.
		static void StopOnGround(Rigidbody rb, List<Collider> colliders)
		{
			bool grounded = false;
			foreach (var own in rb.GetComponentsInChildren<Collider>())
			{
				if (own.isTrigger || !own.enabled) continue;
				foreach (var other in colliders)
				{
					// Only static solid colliders stop a body, and only by lifting it; bodies pass
					// through each other and through walls, and no OnCollision messages are sent,
					// unlike Unity.
					if (other.isTrigger || other.attachedRigidbody != null) continue;
					Bounds a = own.bounds, b = other.bounds;
					if (!Overlap(a, b) || a.min.y + Touching < b.max.y - Mathf.Max(0.5f, -rb.velocity.y * Time.fixedDeltaTime * 2f)) continue;
					float lift = b.max.y - a.min.y;
					if (lift > 0f) rb.transform.position += new Vector3(0, lift, 0);
					// Running up onto higher ground (more than the fall into it) carries the body upward.
					float climb = lift + Mathf.Min(0f, rb.velocity.y) * Time.fixedDeltaTime;
					rb.velocity = new Vector3(rb.velocity.x, climb > 0.02f ? climb / Time.fixedDeltaTime : Mathf.Max(0f, rb.velocity.y), rb.velocity.z);
					grounded = true;
				}
			}
			Vector3 rest = Vector3.Angle(rb.transform.up, Vector3.up) <= 90f ? Vector3.up : Vector3.down;
			float tilt = Vector3.Angle(rb.transform.up, rest);
			if (!grounded || tilt < 0.1f) return;
			Quaternion level = Quaternion.AngleAxis(tilt, Vector3.Cross(rb.transform.up, rest).normalized) * rb.transform.rotation;
			rb.transform.rotation = Quaternion.Slerp(rb.transform.rotation, level, Mathf.Clamp01(10f * Time.fixedDeltaTime));
			rb.angularVelocity = new Vector3(0f, rb.angularVelocity.y, 0f);
		}

		static void Triggers(List<Collider> colliders)
		{
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in colliders)
			{
				if (!a.isTrigger) continue;
				foreach (var b in colliders)
				{
					if (a == b || a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
					if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
					if (Overlap(a.bounds, b.bounds)) now.Add((a, b));
				}
			}
			foreach (var pair in now)
				if (!overlaps.Contains(pair)) { Notify(pair.Item1, pair.Item2, "OnTriggerEnter"); if (!pair.Item2.isTrigger) Notify(pair.Item2, pair.Item1, "OnTriggerEnter"); }
			foreach (var pair in overlaps)
				if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) { Notify(pair.Item1, pair.Item2, "OnTriggerExit"); if (!pair.Item2.isTrigger) Notify(pair.Item2, pair.Item1, "OnTriggerExit"); }
			overlaps.Clear();
			overlaps.UnionWith(now);
		}

		static void Notify(Collider self, Collider other, string message)
		{
			var body = self.attachedRigidbody;
			// Disabled behaviours get no message here, whereas Unity sends trigger messages to
			// disabled MonoBehaviours too.
			foreach (var b in self.GetComponents<MonoBehaviour>()) if (b.enabled) EngineLoop.Call(b, message, other);
			if (body != null && body.gameObject != self.gameObject)
				foreach (var b in body.GetComponents<MonoBehaviour>()) if (b.enabled) EngineLoop.Call(b, message, other);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool hit = false;
			foreach (var c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				// The ray is tested against each collider's world-axis bounds, so a rotated box is
				// hit wherever its enclosing box is; Unity tests the box itself.
				if (c.bounds.IntersectRay(ray, out d) && d <= best)
				{
					best = d; hit = true;
					hitInfo = new RaycastHit { point = ray.GetPoint(d), collider = c };
				}
			}
			return hit;
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, ~0); }

		internal static void MouseDown()
		{
			var cam = Camera.main;
			RaycastHit hit;
			// Every layer is tested here; Unity sends OnMouseDown to no object on the Ignore
			// Raycast layer.
			if (cam != null && Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
				hit.collider.gameObject.Send("OnMouseDown", null, false, false);
		}
	}
}
