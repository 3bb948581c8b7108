// Stand-in for Unity's engine (UnityEngine): plain physics. Rigidbodies integrate gravity, forces and
// torques once a step; rays hit boxes; overlapping colliders send messages; there is no collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Rigidbody, gravity always applies because there is no useGravity or
	/// isKinematic switch. There is no drag either, where Unity's angular drag defaults to 0.05,
	/// and bodies pass through one another.
	/// </summary>
	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity, angularVelocity, centerOfMass;
		Vector3 force, torque;

		public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }
		public void AddForce(Vector3 f) { force += f; }
		public void AddTorque(Vector3 t) { torque += t; }
		public void AddForceAtPosition(Vector3 f, Vector3 position)
		{
			force += f;
			torque += Vector3.Cross(position - worldCenterOfMass, f);
		}
		public Vector3 GetPointVelocity(Vector3 position) { return velocity + Vector3.Cross(angularVelocity, position - worldCenterOfMass); }

		// Diagonal inertia of the body's box, or of a unit cube.
		Vector3 Inertia()
		{
			BoxCollider box = GetComponent<BoxCollider>();
			Vector3 s = box != null ? box.size : Vector3.one;
			return new Vector3(s.y * s.y + s.z * s.z, s.x * s.x + s.z * s.z, s.x * s.x + s.y * s.y) * (mass / 12);
		}

		// The change of velocity along a direction at a point that a unit impulse there gives.
		internal float InverseMassAt(Vector3 position, Vector3 direction)
		{
			Vector3 i = Inertia(), c = Quaternion.Inverse(transform.rotation) * Vector3.Cross(position - worldCenterOfMass, direction);
			return 1 / mass + c.x * c.x / i.x + c.y * c.y / i.y + c.z * c.z / i.z;
		}

		internal void Step(float dt)
		{
			Quaternion q = transform.rotation, inv = Quaternion.Inverse(q);
			Vector3 inertia = Inertia();
			Vector3 tl = inv * torque, wl = inv * angularVelocity;
			wl += new Vector3(tl.x / inertia.x, tl.y / inertia.y, tl.z / inertia.z) * dt;
			angularVelocity = q * wl;
			velocity += (force / mass + Physics.gravity) * dt;
			Vector3 com = worldCenterOfMass + velocity * dt;
			float angle = angularVelocity.magnitude * dt * Mathf.Rad2Deg;
			if (angle > 0) q = Quaternion.AngleAxis(angle, angularVelocity) * q;
			transform.rotation = q;
			transform.position = com - q * centerOfMass;
			force = torque = Vector3.zero;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody != null) return t.rigidbody;
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;

		internal Vector3[] Axes() { Quaternion r = transform.rotation; return new[] { r * Vector3.right, r * Vector3.up, r * Vector3.forward }; }
		internal Vector3[] Corners()
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3[] a = Axes(), k = new Vector3[8];
			for (int i = 0; i < 8; i++)
				k[i] = c + a[0] * (size.x * ((i & 1) - 0.5f)) + a[1] * (size.y * ((i >> 1 & 1) - 0.5f)) + a[2] * (size.z * ((i >> 2 & 1) - 0.5f));
			return k;
		}
	}

	public struct JointSpring
	{
		public float spring, damper, targetPosition;
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	// A spring-damper on a downward ray; motor and brake torque act as a force along the wheel within its
	// grip, and sideways grip holds the wheel to its track.
	public class WheelCollider : Collider
	{
		public float radius = 0.5f, mass = 20, suspensionDistance = 0.3f;
		public JointSpring suspensionSpring = new JointSpring { spring = 35000, damper = 4500 };
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };
		public float motorTorque, brakeTorque, steerAngle;
		public float rpm { get; private set; }

		internal void Step(float dt)
		{
			Rigidbody body = attachedRigidbody;
			RaycastHit hit;
			float reach = suspensionDistance + radius;
			if (body == null || !Physics.Raycast(new Ray(transform.position, -transform.up), out hit, reach)) return;
			Quaternion steer = transform.rotation * Quaternion.AngleAxis(steerAngle, Vector3.up);
			Vector3 up = transform.up, fwd = steer * Vector3.forward, side = steer * Vector3.right;
			Vector3 v = body.GetPointVelocity(hit.point);
			float load = Mathf.Max(0, suspensionSpring.spring * (reach - hit.distance) - suspensionSpring.damper * Vector3.Dot(v, up));
			// Braking and sideways grip take back within the step a quarter of the slide that the contact alone
			// could stop, so that the four wheels together never overshoot.
			float vf = Vector3.Dot(v, fwd), vs = Vector3.Dot(v, side);
			float fx = motorTorque / radius - Mathf.Sign(vf) * Mathf.Min(brakeTorque / radius, Mathf.Abs(vf) / (4 * body.InverseMassAt(hit.point, fwd) * dt));
			float gripF = load * forwardFriction.stiffness, gripS = load * sidewaysFriction.stiffness;
			fx = Mathf.Clamp(fx, -gripF, gripF);
			float fy = Mathf.Clamp(-vs / (4 * body.InverseMassAt(hit.point, side) * dt), -gripS, gripS);
			body.AddForceAtPosition(up * load + fwd * fx + side * fy, hit.point);
			// Taken from the ground speed under the wheel, so it never shows wheelspin or a locked
			// wheel, unlike Unity's rpm, which follows the wheel's own spin.
			rpm = vf / (2 * Mathf.PI * radius) * 60;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

		// Boxes that hold the ray's origin, and triggers, are passed over.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (BoxCollider box in Host.All<BoxCollider>())
			{
				if (box.isTrigger) continue;
				Quaternion inv = Quaternion.Inverse(box.transform.rotation);
				Vector3 o = inv * (ray.origin - box.transform.TransformPoint(box.center)), d = inv * ray.direction;
				float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, h = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
				float near = float.MinValue, far = float.MaxValue;
				int axis = -1;
				bool inside = true, miss = false;
				for (int i = 0; i < 3; i++)
				{
					inside &= Math.Abs(oo[i]) <= h[i];
					if (Math.Abs(dd[i]) < 1e-8f) { miss |= Math.Abs(oo[i]) > h[i]; continue; }
					float t1 = (-h[i] - oo[i]) / dd[i], t2 = (h[i] - oo[i]) / dd[i];
					if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (inside || miss || axis < 0 || near > far || near < 0 || near > maxDistance || near >= hit.distance) continue;
				Vector3 n = box.Axes()[axis] * -Math.Sign(dd[axis]);
				hit = new RaycastHit { point = ray.origin + ray.direction * near, normal = n, distance = near, collider = box };
			}
			return hit.collider != null;
		}

		internal static void Step(float dt)
		{
			foreach (WheelCollider w in Host.All<WheelCollider>()) w.Step(dt);
			foreach (Rigidbody b in Host.All<Rigidbody>()) b.Step(dt);
			// Overlaps of boxes where one has a rigidbody: OnCollisionEnter once, or for a trigger
			// OnTriggerEnter and then OnTriggerStay each step.
			List<BoxCollider> boxes = Host.All<BoxCollider>();
			// Unity also sends OnCollisionStay, OnCollisionExit and OnTriggerExit, which never
			// come from this stub.
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == rb || !Overlap(a, b)) continue;
					Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(a, b);
					now.Add(pair);
					bool entered = !contacts.Contains(pair);
					if (a.isTrigger || b.isTrigger)
					{
						if (entered) { Host.Send(a.gameObject, "OnTriggerEnter", b); Host.Send(b.gameObject, "OnTriggerEnter", a); }
						Host.Send(a.gameObject, "OnTriggerStay", b); Host.Send(b.gameObject, "OnTriggerStay", a);
					}
					else if (entered)
					{
						Host.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						Host.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			contacts = now;
		}

		// Separating axes of two oriented boxes.
		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3[] ca = a.Corners(), cb = b.Corners(), aa = a.Axes(), ba = b.Axes();
			List<Vector3> axes = new List<Vector3>(aa);
			axes.AddRange(ba);
			foreach (Vector3 x in aa) foreach (Vector3 y in ba) axes.Add(Vector3.Cross(x, y));
			foreach (Vector3 axis in axes)
			{
				if (axis.sqrMagnitude < 1e-8f) continue;
				float amin = float.MaxValue, amax = float.MinValue, bmin = float.MaxValue, bmax = float.MinValue;
				foreach (Vector3 p in ca) { float d = Vector3.Dot(p, axis); amin = Math.Min(amin, d); amax = Math.Max(amax, d); }
				foreach (Vector3 p in cb) { float d = Vector3.Dot(p, axis); bmin = Math.Min(bmin, d); bmax = Math.Max(bmax, d); }
				if (amax < bmin || bmax < amin) return false;
			}
			return true;
		}
	}
}
