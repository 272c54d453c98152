// Stand-in for Unity's Rigidbody (UnityEngine): velocity integration with drag and forces; no gravity, no collision response.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1f, drag = 0f, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic = false;
		Vector3 _accel;

		public void AddForce(Vector3 force) { if (!isKinematic) _accel += force / mass; }
		public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; _accel = Vector3.zero; }

		// one fixed step; wheels (grounded, full grip) drive, brake and steer the body
		internal void _Step(float dt, System.Collections.Generic.List<WheelCollider> wheels)
		{
			if (isKinematic)
			{
				_accel = Vector3.zero;
				if (wheels != null) foreach (WheelCollider w in wheels) w._Spin(0f);
				return;
			}
			velocity += _accel * dt;
			_accel = Vector3.zero;
			velocity *= Mathf.Clamp01(1f - drag * dt);
			angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
			Transform t = transform;
			float vf = 0f;
			if (wheels != null && wheels.Count > 0)
			{
				Vector3 fwd = t.forward, up = t.up, pos = t.position;
				float push = 0f, brake = 0f, steer = 0f, zMin = float.MaxValue, zMax = float.MinValue;
				int steering = 0;
				foreach (WheelCollider w in wheels)
				{
					float r = Math.Max(w.radius, 0.01f);
					push += w.motorTorque / r;
					brake += Math.Abs(w.brakeTorque) / r;
					if (w.steerAngle != 0f) { steer += w.steerAngle; steering++; }
					float z = Vector3.Dot(w.transform.TransformPoint(w.center) - pos, fwd);
					zMin = Math.Min(zMin, z); zMax = Math.Max(zMax, z);
				}
				vf = Vector3.Dot(velocity, fwd) + push / mass * dt;
				vf = Mathf.MoveTowards(vf, 0f, brake / mass * dt);
				float wheelBase = zMax - zMin > 0.5f ? zMax - zMin : 2.5f;
				angularVelocity = steering > 0 ? up * (vf * (float)Math.Tan(steer / steering * Mathf.Deg2Rad) / wheelBase) : Vector3.zero;
			}
			float angularSpeed = angularVelocity.magnitude;
			if (angularSpeed > 1e-6f) t.rotation = Quaternion.AngleAxis(angularSpeed * dt * Mathf.Rad2Deg, angularVelocity) * t.rotation;
			if (wheels != null && wheels.Count > 0)
			{
				velocity = t.forward * vf;
				foreach (WheelCollider w in wheels) w._Spin(Vector3.Dot(velocity, w.transform.forward));
			}
			if (velocity.sqrMagnitude > 0f) t.position = t.position + velocity * dt;
		}
	}
}
