// Stand-in for Unity's Collider, BoxCollider, CapsuleCollider (UnityEngine): shapes with world bounds for the plain physics.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		// sphere shapes answer true with their world centre and radius; others are tested as their bounds
		internal virtual bool _Sphere(out Vector3 c, out float r) { c = Vector3.zero; r = 0f; return false; }
		internal bool _Active { get { return _enabled && gameObject.activeInHierarchy; } }

		internal bool _Contains(Vector3 p)
		{
			Vector3 c; float r;
			if (_Sphere(out c, out r)) return (p - c).sqrMagnitude < r * r;
			return bounds.Contains(p);
		}
		internal bool _OverlapsSphere(Vector3 p, float radius)
		{
			Vector3 c; float r;
			if (_Sphere(out c, out r)) return (p - c).sqrMagnitude <= (r + radius) * (r + radius);
			return bounds.SqrDistance(p) <= radius * radius;
		}
		internal bool _Overlaps(Collider o)
		{
			Vector3 c; float r;
			if (_Sphere(out c, out r)) return o._OverlapsSphere(c, r);
			if (o._Sphere(out c, out r)) return _OverlapsSphere(c, r);
			return bounds.Intersects(o.bounds);
		}
		internal bool _Raycast(Ray ray, out float distance)
		{
			Vector3 c; float r;
			if (!_Sphere(out c, out r)) return bounds.IntersectRay(ray, out distance);
			distance = 0f;
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r, disc = b * b - q;
			if (disc < 0f) return false;
			float t = -b - (float)Math.Sqrt(disc);
			if (t < 0f) return false;
			distance = t;
			return true;
		}

		// world AABB of a local box (centre, size) under this transform's position, rotation and scale
		internal Bounds _BoxBounds(Vector3 center, Vector3 size)
		{
			Transform t = transform;
			Vector3 h = Vector3.Scale(size, t.lossyScale) * 0.5f;
			h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
			Vector3 rx = t.right, uy = t.up, fz = t.forward;
			Vector3 e = new Vector3(
				Math.Abs(rx.x) * h.x + Math.Abs(uy.x) * h.y + Math.Abs(fz.x) * h.z,
				Math.Abs(rx.y) * h.x + Math.Abs(uy.y) * h.y + Math.Abs(fz.y) * h.z,
				Math.Abs(rx.z) * h.x + Math.Abs(uy.z) * h.y + Math.Abs(fz.z) * h.z);
			return new Bounds(t.TransformPoint(center), e * 2f);
		}
		internal float _MaxScale { get { Vector3 s = transform.lossyScale; return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return _BoxBounds(center, size); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;	// 0 x, 1 y, 2 z
		public override Bounds bounds
		{
			get
			{
				Vector3 size = Vector3.one * (2f * radius);
				size[Mathf.Clamp(direction, 0, 2)] = Math.Max(height, 2f * radius);
				return _BoxBounds(center, size);
			}
		}
	}
}
