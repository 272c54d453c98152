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
		public float radius = 0.5f, suspensionDistance = 0.3f;
		public float motorTorque, brakeTorque, steerAngle;
		public WheelFrictionCurve sidewaysFriction;
		float _rpm;

		public float rpm { get { return _rpm; } }

		public override Bounds bounds { get { Vector3 c; float r; _Sphere(out c, out r); return new Bounds(c, Vector3.one * (2f * r)); } }
		internal override bool _Sphere(out Vector3 c, out float r) { c = transform.TransformPoint(center); r = radius * _MaxScale; return true; }

		// rpm from the ground speed along the wheel's forward
		internal void _Spin(float forwardSpeed) { _rpm = forwardSpeed / (2f * Mathf.PI * Math.Max(radius, 0.01f)) * 60f; }
	}
}
