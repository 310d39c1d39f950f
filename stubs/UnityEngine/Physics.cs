// Stand-in for the Unity engine: Rigidbody, colliders and Physics (a small integrator, bodies resting on static boxes, trigger checks; no other collisions).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Unity's ForceMode also has VelocityChange, which this stub lacks; the three kept members
	/// carry Unity's values.
	/// </summary>
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1 }

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool freezeRotation;
		Vector3 m_Force, m_Torque;
		bool m_IsKinematic;

		/// <summary>A kinematic body has no velocity of its own: made dynamic again, it starts from rest.</summary>
		public bool isKinematic
		{
			get { return m_IsKinematic; }
			set { if (value) velocity = angularVelocity = Vector3.zero; m_IsKinematic = value; }
		}

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Force) m_Force += force / mass;
			else if (mode == ForceMode.Acceleration) m_Force += force;
			else velocity += force / mass;
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.rotation * force, mode); }
		public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddRelativeForce(new Vector3(x, y, z), mode); }
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			// Torque is divided by mass here, whereas Unity divides it by the body's inertia
			// tensor, so turning rates differ from Unity for the same torque.
			if (mode == ForceMode.Force) m_Torque += torque / mass;
			else if (mode == ForceMode.Acceleration) m_Torque += torque;
			else angularVelocity += torque / mass;
		}
		public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddTorque(new Vector3(x, y, z), mode); }

		internal void Step(float dt)
		{
			if (isKinematic) { m_Force = m_Torque = Vector3.zero; return; }
			// Gravity is added to every non-kinematic body here; Unity's Rigidbody has a
			// useGravity switch that can turn it off, and this stub has none.
			Vector3 a = m_Force + Physics.gravity;
			velocity = (velocity + a * dt) * Mathf.Clamp01(1f - drag * dt);
			angularVelocity = (angularVelocity + m_Torque * dt) * Mathf.Clamp01(1f - angularDrag * dt);
			m_Force = m_Torque = Vector3.zero;
			transform.position += velocity * dt;
			if (!freezeRotation && angularVelocity.sqrMagnitude > 1e-12f)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		/// World-space axis-aligned bounds (rotation is not taken into account).
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal virtual bool Overlaps { get { return false; } }
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds
		{
			get { Vector3 s = Vector3.Scale(transform.lossyScale, size); return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z))); }
		}
		internal override bool Overlaps { get { return true; } }
	}

	/// <summary>
	/// A MeshCollider keeps the base Overlaps of false, so it takes part in no resting or trigger
	/// check here, while in Unity mesh colliders collide and trigger.
	/// </summary>
	public sealed class MeshCollider : Collider { }
	public sealed class MeshFilter : Component { }

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static HashSet<KeyValuePair<Collider, Collider>> s_Touching = new HashSet<KeyValuePair<Collider, Collider>>();

		/// <summary>Hits nothing: the stand-in has no collision geometry.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			return false;
		}

		internal static void ResetState() { s_Touching.Clear(); gravity = new Vector3(0f, -9.81f, 0f); }

		/// One fixed step: integrates the bodies, rests them on static boxes, then sends OnTriggerEnter/Stay/Exit for trigger pairs whose bounds meet
		/// (as in Unity, one of the two needs a Rigidbody).
		internal static void Step(float dt)
		{
			List<GameObject> live = Engine.SceneObjects(false);
			foreach (GameObject g in live)
				foreach (Rigidbody r in g.GetComponents<Rigidbody>()) r.Step(dt);
			Collider[] cs = live.SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled && c.Overlaps).ToArray();
			Rigidbody[] bodies = cs.Select(c => c.attachedRigidbody).ToArray();
			for (int i = 0; i < cs.Length; i++)
				for (int j = 0; j < cs.Length; j++)
					if (bodies[i] != null && !bodies[i].isKinematic && bodies[j] == null && !cs[i].isTrigger && !cs[j].isTrigger) Rest(bodies[i], cs[i], cs[j]);
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < cs.Length; i++)
				for (int j = i + 1; j < cs.Length; j++)
				{
					Collider a = cs[i], b = cs[j];
					if (!(a.isTrigger || b.isTrigger) || (bodies[i] == null && bodies[j] == null) || a.gameObject == b.gameObject) continue;
					if (!a.bounds.Intersects(b.bounds)) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					string message = s_Touching.Remove(pair) ? "OnTriggerStay" : "OnTriggerEnter";
					Notify(a, b, message);
				}
			foreach (KeyValuePair<Collider, Collider> gone in s_Touching)
				if (gone.Key != null && gone.Value != null) Notify(gone.Key, gone.Value, "OnTriggerExit");
			s_Touching = now;
		}

		/// A body whose collider has sunk into the top half of a static box is lifted onto it and stops falling.
		static void Rest(Rigidbody body, Collider c, Collider ground)
		{
			Bounds a = c.bounds, b = ground.bounds;
			if (!a.Intersects(b) || a.min.y < b.center.y) return;
			body.transform.position += new Vector3(0f, b.max.y - a.min.y, 0f);
			if (body.velocity.y < 0f) body.velocity = new Vector3(body.velocity.x, 0f, body.velocity.z);
		}

		static void Notify(Collider a, Collider b, string message)
		{
			if (a != null && b != null) a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			if (a != null && b != null) b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
		}
	}
}
