/*
 * Stand-in for the engine's physics: Rigidbody, Collider, BoxCollider, MeshCollider, Collision
 * and Physics. Bodies fall under gravity, slow with drag, turn by their angular speed, and are
 * pushed out of static boxes (floor, walls) with a bounce and a friction that makes a sliding body
 * roll; bodies do not collide with each other. A slow body that touches a box sleeps with both
 * velocities exactly zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		Vector3 linear, angular;
		internal bool sleeping;
		public bool useGravity = true;
		public float mass = 1;
		public float drag = 0.1f;
		public float angularDrag = 0.05f;

		public Vector3 velocity {
			get { return linear; }
			set { linear = value; sleeping = false; }
		}

		public Vector3 angularVelocity {
			get { return angular; }
			set { angular = value; sleeping = false; }
		}

		public void AddForce (Vector3 force) => velocity += force / mass * Time.deltaTime;

		/// <summary>A torque about the body's own axes; a unit cube's inertia is mass / 6.</summary>
		public void AddRelativeTorque (Vector3 torque) => angularVelocity += transform.rotation * torque * (6 / mass) * Time.deltaTime;
	}

	/// <summary>A box of size about center, in the object's own space.</summary>
	public class Collider : Component
	{
		internal Vector3 boxCenter;
		internal Vector3 boxSize = new Vector3 (1, 1, 1);

		/// <summary>World centre and half sizes of the box: a body's box stays upright, a static one turns with its object.</summary>
		internal void Bounds (out Vector3 centre, out Vector3 half)
		{
			Quaternion r = transform.rotation;
			centre = transform.position + r * boxCenter;
			half = boxSize / 2;
			if (rigidbody != null)
				return;
			Vector3 ax = r * new Vector3 (half.x, 0, 0), ay = r * new Vector3 (0, half.y, 0), az = r * new Vector3 (0, 0, half.z);
			half = new Vector3 (Math.Abs (ax.x) + Math.Abs (ay.x) + Math.Abs (az.x), Math.Abs (ax.y) + Math.Abs (ay.y) + Math.Abs (az.y), Math.Abs (ax.z) + Math.Abs (ay.z) + Math.Abs (az.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center {
			get { return boxCenter; }
			set { boxCenter = value; }
		}

		public Vector3 size {
			get { return boxSize; }
			set { boxSize = value; }
		}
	}

	/// <summary>A die's collider: a unit box.</summary>
	public class MeshCollider : Collider
	{
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		static readonly Vector3 gravity = new Vector3 (0, -9.81f, 0);
		const float bounce = 0.3f, friction = 4, maxAngularSpeed = 7, restSpeed = 1, sleepSpeed = 0.01f;
		internal static readonly Dictionary<Rigidbody, HashSet<Collider>> contacts = new Dictionary<Rigidbody, HashSet<Collider>> ();

		internal static void Step (float dt)
		{
			List<Collider> colliders = Engine.scene.SelectMany (g => g.components).OfType<Collider> ().ToList ();
			foreach (Rigidbody body in Engine.scene.SelectMany (g => g.components).OfType<Rigidbody> ().ToList ()) {
				if (body.sleeping)
					continue;
				Vector3 v = body.velocity, w = body.angularVelocity;
				if (body.useGravity)
					v += gravity * dt;
				v *= Math.Max (0, 1 - body.drag * dt);
				w *= Math.Max (0, 1 - body.angularDrag * dt);
				if (w.magnitude > maxAngularSpeed)
					w = Vector3.Normalize (w) * maxAngularSpeed;
				Transform t = body.transform;
				t.position += v * dt;
				if (w.sqrMagnitude > 0)
					t.rotation = Quaternion.AngleAxis (w.magnitude * dt * 180 / (float)Math.PI, w) * t.rotation;
				var touching = new HashSet<Collider> ();
				var own = (Collider)body.GetComponent (typeof(Collider));
				if (own != null)
					foreach (Collider other in colliders)
						if (other.rigidbody == null && Resolve (own, other, ref v, ref w, dt))
							touching.Add (other);
				contacts.TryGetValue (body, out HashSet<Collider> before);
				contacts[body] = touching;
				body.velocity = v;
				body.angularVelocity = w;
				if (touching.Count > 0 && v.sqrMagnitude < sleepSpeed && w.sqrMagnitude < sleepSpeed) {
					body.velocity = body.angularVelocity = Vector3.zero;
					body.sleeping = true;
				}
				foreach (Collider hit in touching)
					if (before == null || !before.Contains (hit))
						foreach (Component c in body.gameObject.components.ToList ())
							Engine.Send (c, "OnCollisionEnter", new Collision { collider = hit });
			}
		}

		/// <summary>Pushes a body's box out of a static box along the shallowest axis, bouncing a fast approach and stopping a slow one.</summary>
		static bool Resolve (Collider own, Collider other, ref Vector3 v, ref Vector3 w, float dt)
		{
			own.Bounds (out Vector3 a, out Vector3 ah);
			other.Bounds (out Vector3 b, out Vector3 bh);
			float[] depth = { ah.x + bh.x - Math.Abs (a.x - b.x), ah.y + bh.y - Math.Abs (a.y - b.y), ah.z + bh.z - Math.Abs (a.z - b.z) };
			if (depth.Min () < 0)
				return false;
			int axis = Array.IndexOf (depth, depth.Min ());
			float[] pos = { a.x - b.x, a.y - b.y, a.z - b.z };
			float side = pos[axis] >= 0 ? 1 : -1;
			var normal = new Vector3 (axis == 0 ? side : 0, axis == 1 ? side : 0, axis == 2 ? side : 0);
			own.transform.position += normal * depth[axis];
			float into = v.x * normal.x + v.y * normal.y + v.z * normal.z;
			if (into < 0) {
				// Friction at the contact point takes sliding speed and turns it into rolling.
				Vector3 tangent = v - normal * into, lost = tangent * Math.Min (1, friction * dt);
				v = tangent - lost - normal * (-into > restSpeed ? into * bounce : 0);
				w = w * Math.Max (0, 1 - friction * dt) + new Vector3 (normal.y * lost.z - normal.z * lost.y, normal.z * lost.x - normal.x * lost.z, normal.x * lost.y - normal.y * lost.x) * 3;
			}
			return true;
		}

		/// <summary>Colliders whose box meets the sphere.</summary>
		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			var found = new List<Collider> ();
			foreach (Collider c in Engine.scene.SelectMany (g => g.components).OfType<Collider> ()) {
				c.Bounds (out Vector3 centre, out Vector3 half);
				Vector3 d = position - centre;
				var nearest = new Vector3 (Math.Max (0, Math.Abs (d.x) - half.x), Math.Max (0, Math.Abs (d.y) - half.y), Math.Max (0, Math.Abs (d.z) - half.z));
				if (nearest.sqrMagnitude <= radius * radius)
					found.Add (c);
			}
			return found.ToArray ();
		}
	}
}
