// Part of the engine stand-in: Unity's physics, plainly (rigidbodies moved by velocity, forces and gravity; colliders as world bounds).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1,
		VelocityChange = 2,
		Acceleration = 5
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		[NonSerialized]
		internal Vector3 m_Accel;
		[NonSerialized]
		internal Vector3 m_DeltaV;
		[NonSerialized]
		Vector3 m_Velocity;
		float m_Mass = 1f;

		public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
		public float mass { get { return m_Mass; } set { m_Mass = Mathf.Max(1E-07f, value); } }
		public float drag { get; set; }
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }

		public void AddForce(Vector3 force)
		{
			AddForce(force, ForceMode.Force);
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: m_Accel += force / m_Mass; break;
				case ForceMode.Acceleration: m_Accel += force; break;
				case ForceMode.Impulse: m_DeltaV += force / m_Mass; break;
				default: m_DeltaV += force; break;
			}
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z), ForceMode.Force);
		}
	}

	public class Collider : Component
	{
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get; set; }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_Parent)
				{
					Rigidbody r = t.m_GameObject.GetComponent<Rigidbody>();
					if (r != null)
					{
						return r;
					}
				}
				return null;
			}
		}

		internal virtual Bounds LocalBounds { get { return new Bounds(Vector3.zero, Vector3.one); } }

		// The world axis-aligned box around the local bounds.
		public Bounds bounds
		{
			get
			{
				Bounds lb = LocalBounds;
				Matrix4x4 m = transform.localToWorldMatrix;
				Vector3 c = m.MultiplyPoint3x4(lb.center), e = lb.extents;
				Vector3 we = new Vector3(
					Mathf.Abs(m.m00) * e.x + Mathf.Abs(m.m01) * e.y + Mathf.Abs(m.m02) * e.z,
					Mathf.Abs(m.m10) * e.x + Mathf.Abs(m.m11) * e.y + Mathf.Abs(m.m12) * e.z,
					Mathf.Abs(m.m20) * e.x + Mathf.Abs(m.m21) * e.y + Mathf.Abs(m.m22) * e.z);
				return new Bounds(c, we * 2f);
			}
		}

		/// <summary>
		/// Rays are tested against the world axis-aligned bounds, so a rotated or non-box collider
		/// is hit on its enclosing box rather than on its real shape as in Unity.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float d;
			Bounds b = bounds;
			if (!b.Contains(ray.origin) && b.IntersectRay(ray, out d) && d <= maxDistance)
			{
				hitInfo = new RaycastHit { m_Collider = this, m_Distance = d };
				return true;
			}
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Bounds LocalBounds { get { return new Bounds(center, size); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;

		/// <summary>
		/// A capsule is treated as the box around it, so the corners beyond the rounded ends still
		/// collide and take ray hits, unlike Unity's true capsule shape.
		/// </summary>
		internal override Bounds LocalBounds
		{
			get
			{
				Vector3 s = Vector3.one * radius * 2f;
				s[Mathf.Clamp(direction, 0, 2)] = Mathf.Max(height, radius * 2f);
				return new Bounds(center, s);
			}
		}
	}

	public class Collision
	{
		internal Collider m_Collider;
		internal Rigidbody m_Body;

		public Collider collider { get { return m_Collider; } }
		public Transform transform { get { return m_Body != null ? m_Body.transform : m_Collider.transform; } }
		public GameObject gameObject { get { return m_Body != null ? m_Body.gameObject : m_Collider.gameObject; } }
	}

	public struct RaycastHit
	{
		internal float m_Distance;
		internal Collider m_Collider;

		public float distance { get { return m_Distance; } set { m_Distance = value; } }
		public Collider collider { get { return m_Collider; } }
		public Transform transform
		{
			get
			{
				if (m_Collider == null)
				{
					return null;
				}
				Rigidbody r = m_Collider.attachedRigidbody;
				return r != null ? r.transform : m_Collider.transform;
			}
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity;
			bool found = false;
			foreach (Collider c in Engine.colliders.ToArray())
			{
				if (!c.enabled || !Engine.Live(c) || ((1 << c.gameObject.layer) & layerMask) == 0)
				{
					continue;
				}
				RaycastHit h;
				if (c.Raycast(ray, out h, maxDistance) && h.distance < best)
				{
					best = h.distance;
					hitInfo = h;
					found = true;
				}
			}
			return found;
		}
	}

	// One physics step: moves the bodies, separates overlapping colliders and sends the contact messages.
	internal static class PhysicsWorld
	{
		static HashSet<(Collider, Collider)> s_Contacts = new HashSet<(Collider, Collider)>();

		internal static void Reset()
		{
			s_Contacts.Clear();
		}

		static bool Dynamic(Rigidbody r)
		{
			return r != null && !r.isKinematic;
		}

		internal static void Simulate(float dt)
		{
			Vector3 g = Physics.gravity;
			foreach (Rigidbody r in Engine.bodies.ToArray())
			{
				if (!Engine.Live(r))
				{
					continue;
				}
				Transform t = r.transform;
				if (r.isKinematic)
				{
					r.m_Accel = r.m_DeltaV = Vector3.zero;
					continue;
				}
				Vector3 v = r.velocity + r.m_Accel * dt + r.m_DeltaV;
				if (r.useGravity)
				{
					v += g * dt;
				}
				v *= Mathf.Max(0f, 1f - r.drag * dt);
				// Only the position flags act, by zeroing the velocity on their axis. No rotation
				// is simulated here, so the rotation flags do nothing, unlike Unity.
				RigidbodyConstraints k = r.constraints;
				if ((k & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
				if ((k & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
				if ((k & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
				r.velocity = v;
				t.position += v * dt;
				r.m_Accel = r.m_DeltaV = Vector3.zero;
			}
			Collide();
		}

		static void Collide()
		{
			List<Collider> list = new List<Collider>();
			List<Bounds> boxes = new List<Bounds>();
			List<Rigidbody> owners = new List<Rigidbody>();
			foreach (Collider c in Engine.colliders)
			{
				if (c.enabled && Engine.Live(c))
				{
					list.Add(c);
					boxes.Add(c.bounds);
					owners.Add(c.attachedRigidbody);
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<Action> messages = new List<Action>();
			// Only pairs with a rigidbody on at least one side can touch: each such collider against
			// every static one and against the rigidbody colliders after it.
			for (int i = 0; i < list.Count; i++)
			{
				if (ReferenceEquals(owners[i], null))
				{
					continue;
				}
				for (int j = 0; j < list.Count; j++)
				{
					if (j == i || (j < i && !ReferenceEquals(owners[j], null)))
					{
						continue;
					}
					Collider a = list[i], b = list[j];
					Rigidbody ra = owners[i], rb = owners[j];
					if (ReferenceEquals(ra, rb))
					{
						continue;
					}
					bool trigger = a.isTrigger || b.isTrigger;
					if (trigger ? ra == null && rb == null : !Dynamic(ra) && !Dynamic(rb))
					{
						continue;
					}
					Bounds ba = boxes[i], bb = boxes[j];
					Vector3 overlap = Vector3.Min(ba.max, bb.max) - Vector3.Max(ba.min, bb.min);
					const float touch = 0.01f;
					if (overlap.x < -touch || overlap.y < -touch || overlap.z < -touch)
					{
						continue;
					}
					(Collider, Collider) key = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
					now.Add(key);
					bool enter = !s_Contacts.Contains(key);
					if (trigger)
					{
						if (enter)
						{
							messages.Add(() => Send(a, ra, "OnTriggerEnter", b));
							messages.Add(() => Send(b, rb, "OnTriggerEnter", a));
						}
						else
						{
							messages.Add(() => Send(a, ra, "OnTriggerStay", b));
							messages.Add(() => Send(b, rb, "OnTriggerStay", a));
						}
						continue;
					}
					Separate(ba, bb, overlap, ra, rb);
					string message = enter ? "OnCollisionEnter" : "OnCollisionStay";
					Collision toA = MakeCollision(b, rb);
					Collision toB = MakeCollision(a, ra);
					messages.Add(() => Send(a, ra, message, toA));
					messages.Add(() => Send(b, rb, message, toB));
				}
			}
			foreach ((Collider, Collider) old in s_Contacts)
			{
				if (now.Contains(old) || !Object.Alive(old.Item1) || !Object.Alive(old.Item2))
				{
					continue;
				}
				Collider a = old.Item1, b = old.Item2;
				Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
				if (a.isTrigger || b.isTrigger)
				{
					messages.Add(() => Send(a, ra, "OnTriggerExit", b));
					messages.Add(() => Send(b, rb, "OnTriggerExit", a));
				}
				else
				{
					Collision toA = MakeCollision(b, rb);
					Collision toB = MakeCollision(a, ra);
					messages.Add(() => Send(a, ra, "OnCollisionExit", toA));
					messages.Add(() => Send(b, rb, "OnCollisionExit", toB));
				}
			}
			s_Contacts = now;
			foreach (Action m in messages)
			{
				m();
			}
		}

		// Pushes the dynamic bodies out along the axis of least overlap and stops their approach.
		static void Separate(Bounds ba, Bounds bb, Vector3 overlap, Rigidbody ra, Rigidbody rb)
		{
			int axis = overlap.x <= overlap.y && overlap.x <= overlap.z ? 0 : overlap.y <= overlap.z ? 1 : 2;
			Vector3 n = Vector3.zero;
			n[axis] = ba.center[axis] >= bb.center[axis] ? 1f : -1f;
			float depth = overlap[axis];
			float wa = Dynamic(ra) ? 1f / ra.mass : 0f, wb = Dynamic(rb) ? 1f / rb.mass : 0f;
			float w = wa + wb;
			if (w <= 0f)
			{
				return;
			}
			if (depth > 0f)
			{
				if (wa > 0f)
				{
					ra.transform.position += n * (depth * wa / w);
				}
				if (wb > 0f)
				{
					rb.transform.position -= n * (depth * wb / w);
				}
			}
			// Only the approach speed along the contact axis is removed, with no friction and no
			// bounce, unlike Unity, whose default physics material has friction.
			Vector3 va = ra != null ? ra.velocity : Vector3.zero, vb = rb != null ? rb.velocity : Vector3.zero;
			float approach = Vector3.Dot(va - vb, n);
			if (approach < 0f)
			{
				float j = -approach / w;
				if (wa > 0f)
				{
					ra.velocity = va + n * (j * wa);
				}
				if (wb > 0f)
				{
					rb.velocity = vb - n * (j * wb);
				}
			}
		}

		static Collision MakeCollision(Collider other, Rigidbody otherBody)
		{
			Collision c = new Collision();
			c.m_Collider = other;
			c.m_Body = otherBody;
			return c;
		}

		// Sends to the collider's object, and to its rigidbody's object when that is another one.
		static void Send(Collider self, Rigidbody body, string message, object arg)
		{
			if (!Object.Alive(self))
			{
				return;
			}
			SendTo(self.gameObject, message, arg);
			if (body != null && body.gameObject != self.gameObject)
			{
				SendTo(body.gameObject, message, arg);
			}
		}

		static void SendTo(GameObject go, string message, object arg)
		{
			if (!Object.Alive(go) || !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.m_Destroyed)
				{
					Engine.CallMessage(b, message, arg);
				}
			}
		}

		// OnMouseDown for the collider under the pointer, through the main camera, when button 0 goes down.
		internal static void MouseEvents()
		{
			// OnMouseDown is the only mouse message sent here. Unlike Unity, OnMouseUp,
			// OnMouseEnter, OnMouseExit, OnMouseOver and OnMouseDrag are never sent.
			if (!Input.GetMouseButtonDown(0))
			{
				return;
			}
			Camera cam = Camera.main;
			RaycastHit hit;
			if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, cam.farClipPlane, Physics.DefaultRaycastLayers))
			{
				SendTo(hit.collider.gameObject, "OnMouseDown", null);
			}
		}
	}
}
