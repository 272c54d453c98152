// Stand-in for Unity's Transform (UnityEngine): hierarchy, local/world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 _localPos;
		internal Quaternion _localRot = new Quaternion(0f, 0f, 0f, 1f);
		internal Vector3 _localScale = new Vector3(1f, 1f, 1f);
		internal Transform _parent;
		internal List<Transform> _children = new List<Transform>();

		//#### Helpers (inverse of a unit quaternion, per-axis scale and division)
		static Quaternion Inv(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z); }

		//#### Local and world values
		public Vector3 localPosition { get { return _localPos; } set { _localPos = value; } }
		public Quaternion localRotation { get { return _localRot; } set { _localRot = value; } }
		/// <summary>
		/// Read-only here; Unity's localScale also has a setter.
		/// </summary>
		public Vector3 localScale { get { return _localScale; } }
		public Vector3 localEulerAngles { get { return _localRot.eulerAngles; } }
		public Vector3 position
		{
			get { return _parent == null ? _localPos : _parent.TransformPoint(_localPos); }
			set { _localPos = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? _localRot : _parent.rotation * _localRot; }
			set { _localRot = _parent == null ? value : Inv(_parent.rotation) * value; }
		}
		/// <summary>
		/// Multiplies scales axis by axis and ignores any rotation between levels; Unity derives
		/// lossyScale from the world matrix, so a rotated child of a non-uniformly scaled parent
		/// can read differently there.
		/// </summary>
		public Vector3 lossyScale { get { return _parent == null ? _localScale : Mul(_parent.lossyScale, _localScale); } }
		public Vector3 forward { get { return rotation * new Vector3(0f, 0f, 1f); } }
		public Vector3 right { get { return rotation * new Vector3(1f, 0f, 0f); } }
		public Vector3 up { get { return rotation * new Vector3(0f, 1f, 0f); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 r = _localPos + _localRot * Mul(_localScale, p);
			return _parent == null ? r : _parent.TransformPoint(r);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = _parent == null ? p : _parent.InverseTransformPoint(p);
			return Div(Inv(_localRot) * (l - _localPos), _localScale);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		//#### Movement
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) _localRot = _localRot * q;
			else rotation = q * rotation;
		}
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.x != 0f || d.y != 0f || d.z != 0f) rotation = Quaternion.LookRotation(d);
		}

		//#### Hierarchy
		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == (object)_parent) return;
			Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
			_go._Reactivate(() =>
			{
				if (_parent != null) _parent._children.Remove(this);
				_parent = p;
				if (p != null) p._children.Add(this);
			});
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				_localScale = p == null ? scale : Div(scale, p.lossyScale);
			}
		}
		public Transform root { get { Transform t = this; while (t._parent != null) t = t._parent; return t; } }
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t._children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }
	}
}
