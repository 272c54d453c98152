// Stand-in for Unity's Rigidbody (UnityEngine): velocity integration with drag and forces; no gravity, no collision response.
using System;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1f, drag = 0f, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic = false;
		Vector3 _accel, _deltaV, _angAccel, _angDeltaV;
		bool _sleeping;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			_sleeping = false;
			switch (mode)
			{
				case ForceMode.Force: _accel += force / mass; break;
				case ForceMode.Acceleration: _accel += force; break;
				case ForceMode.Impulse: _deltaV += force / mass; break;
				default: _deltaV += force; break;
			}
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.TransformDirection(force), mode); }
		// inertia taken as the mass
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			_sleeping = false;
			switch (mode)
			{
				case ForceMode.Force: _angAccel += torque / mass; break;
				case ForceMode.Acceleration: _angAccel += torque; break;
				case ForceMode.Impulse: _angDeltaV += torque / mass; break;
				default: _angDeltaV += torque; break;
			}
		}
		public void Sleep() { _sleeping = true; velocity = Vector3.zero; angularVelocity = Vector3.zero; _accel = _deltaV = _angAccel = _angDeltaV = Vector3.zero; }
		public void WakeUp() { _sleeping = false; }
		public bool IsSleeping() { return _sleeping; }

		// one fixed step; wheels (grounded, full grip) drive, brake and steer the body
		internal void _Step(float dt, System.Collections.Generic.List<WheelCollider> wheels)
		{
			if (isKinematic)
			{
				_accel = _deltaV = _angAccel = _angDeltaV = Vector3.zero;
				if (wheels != null) foreach (WheelCollider w in wheels) w._Spin(0f, dt);
				return;
			}
			velocity += _accel * dt + _deltaV;
			angularVelocity += _angAccel * dt + _angDeltaV;
			_accel = _deltaV = _angAccel = _angDeltaV = Vector3.zero;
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
			float w2 = angularVelocity.magnitude;
			if (w2 > 1e-6f) t.rotation = Quaternion.AngleAxis(w2 * dt * Mathf.Rad2Deg, angularVelocity) * t.rotation;
			if (wheels != null && wheels.Count > 0)
			{
				velocity = t.forward * vf;
				foreach (WheelCollider w in wheels) w._Spin(Vector3.Dot(velocity, w.transform.forward), dt);
			}
			if (velocity.sqrMagnitude > 0f) t.position = t.position + velocity * dt;
		}
	}
}
