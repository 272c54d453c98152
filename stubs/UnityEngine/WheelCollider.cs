// Stand-in for Unity's WheelCollider and WheelFrictionCurve (UnityEngine): a grounded wheel that drives its parent Rigidbody (see Rigidbody._Step).
using System;

namespace UnityEngine
{
	public struct WheelFrictionCurve
	{
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public class WheelCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, suspensionDistance = 0.3f, mass = 1f;
		public float motorTorque, brakeTorque, steerAngle;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { extremumSlip = 1f, extremumValue = 20000f, asymptoteSlip = 2f, asymptoteValue = 10000f, stiffness = 1f };
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { extremumSlip = 1f, extremumValue = 20000f, asymptoteSlip = 2f, asymptoteValue = 10000f, stiffness = 1f };
		float _rpm, _spin;

		public float rpm { get { return _rpm; } }
		public bool isGrounded { get { return true; } }

		public override Bounds bounds { get { Vector3 c; float r; _Sphere(out c, out r); return new Bounds(c, Vector3.one * (2f * r)); } }
		internal override bool _Sphere(out Vector3 c, out float r) { c = transform.TransformPoint(center); r = radius * _MaxScale; return true; }

		// rpm from the ground speed along the wheel's forward; spin angle accumulates for GetWorldPose
		internal void _Spin(float forwardSpeed, float dt)
		{
			_rpm = forwardSpeed / (2f * Mathf.PI * Math.Max(radius, 0.01f)) * 60f;
			_spin = (_spin + _rpm * 6f * dt) % 360f;
		}

		// wheel resting at half its suspension travel, spun and steered
		public void GetWorldPose(out Vector3 pos, out Quaternion quat)
		{
			Transform t = transform;
			pos = t.TransformPoint(center) - t.up * (suspensionDistance * 0.5f);
			quat = t.rotation * Quaternion.Euler(_spin, steerAngle, 0f);
		}
	}
}
