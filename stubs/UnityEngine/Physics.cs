// Stand-in for Unity 4's engine: rigidbodies and colliders. No collision detection: the host delivers contacts.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Rigidbodies integrate velocity and angular velocity in Step, which the host calls.
	/// Collisions and contacts come only from the host.
	/// </summary>
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		internal Vector3 angularVelocity;
		public float drag, angularDrag = 0.05f, mass = 1;
		public bool useGravity = true, isKinematic;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		static Vector3 Change(Vector3 f, ForceMode mode, float mass)
		{
			switch (mode)
			{
				case ForceMode.Force: return f * (Time.fixedDeltaTime / mass);
				case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
				case ForceMode.Impulse: return f * (1 / mass);
				default: return f;
			}
		}
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + Change(force, mode, mass); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force, ForceMode.Force); }
		public void AddRelativeForce(float x, float y, float z, ForceMode mode) { AddForce(transform.rotation * new Vector3(x, y, z), mode); }
		/// <summary>
		/// Torque is divided by mass here, unlike Unity, which uses the inertia tensor.
		/// </summary>
		public void AddTorque(float x, float y, float z, ForceMode mode) { angularVelocity = angularVelocity + Change(new Vector3(x, y, z), mode, mass); }
		public void AddRelativeTorque(Vector3 torque, ForceMode mode) { angularVelocity = angularVelocity + Change(transform.rotation * torque, mode, mass); }
		public void AddRelativeTorque(float x, float y, float z) { AddRelativeTorque(new Vector3(x, y, z), ForceMode.Force); }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		// one fixed step: gravity, drag, then move by velocity (radians per second about each world axis)
		internal void Step(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity = velocity + Physics.gravity * dt;
			velocity = velocity * Math.Max(0, 1 - drag * dt);
			angularVelocity = angularVelocity * Math.Max(0, 1 - angularDrag * dt);
			if (angularVelocity.magnitude > 7) angularVelocity = angularVelocity.normalized * 7; // Unity's default maxAngularVelocity
			transform.position = transform.position + velocity * dt;
			if (transform.position.y < 0) // the ground holds what falls on it
			{
				transform.position = new Vector3(transform.position.x, 0, transform.position.z);
				if (velocity.y < 0) velocity = new Vector3(velocity.x, 0, velocity.z);
			}
			float a = angularVelocity.magnitude;
			if (a > 1e-6f) transform.rotation = Quaternion.AngleAxis(a * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }
	public class WheelCollider : Collider
	{
		public float brakeTorque, steerAngle, rpm;
		internal bool touching; // in a contact that the host is delivering
		public bool isGrounded { get { return touching || transform.position.y <= 0.1f; } } // or on the ground (y = 0)
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public Collider collider;
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Vector3 normal;
		public float distance;
		public Transform transform;
	}

	public class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		/// <summary>
		/// Always misses in this stub, unlike Unity, which tests the ray against colliders.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = new RaycastHit(); return false; }
	}
}
