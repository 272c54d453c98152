// Stand-in for Unity's Transform (UnityEngine): hierarchy, local/world position, rotation and scale.
using System;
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

		//#### Quaternion helpers (rotation of a vector, inverse of a unit quaternion)
		static Vector3 Rot(Quaternion q, Vector3 v)
		{
			float x = q.x * 2f, y = q.y * 2f, z = q.z * 2f;
			float xx = q.x * x, yy = q.y * y, zz = q.z * z, xy = q.x * y, xz = q.x * z, yz = q.y * z;
			float wx = q.w * x, wy = q.w * y, wz = q.w * z;
			return new Vector3((1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
				(xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
				(xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
		}
		static Quaternion Inv(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z); }

		//#### Local and world values
		public Vector3 localPosition { get { return _localPos; } set { _localPos = value; } }
		public Quaternion localRotation { get { return _localRot; } set { _localRot = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
		public Vector3 localEulerAngles { get { return _localRot.eulerAngles; } set { _localRot = Quaternion.Euler(value); } }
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
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return _parent == null ? _localScale : Mul(_parent.lossyScale, _localScale); } }
		public Vector3 forward { get { return Rot(rotation, new Vector3(0f, 0f, 1f)); } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return Rot(rotation, new Vector3(1f, 0f, 0f)); } set { rotation = Quaternion.FromToRotation(new Vector3(1f, 0f, 0f), value); } }
		public Vector3 up { get { return Rot(rotation, new Vector3(0f, 1f, 0f)); } set { rotation = Quaternion.FromToRotation(new Vector3(0f, 1f, 0f), value); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 r = _localPos + Rot(_localRot, Mul(_localScale, p));
			return _parent == null ? r : _parent.TransformPoint(r);
		}
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = _parent == null ? p : _parent.InverseTransformPoint(p);
			return Div(Rot(Inv(_localRot), l - _localPos), _localScale);
		}
		public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }
		public Vector3 TransformDirection(Vector3 d) { return Rot(rotation, d); }
		public Vector3 TransformDirection(float x, float y, float z) { return TransformDirection(new Vector3(x, y, z)); }
		public Vector3 InverseTransformDirection(Vector3 d) { return Rot(Inv(rotation), d); }
		public Vector3 InverseTransformDirection(float x, float y, float z) { return InverseTransformDirection(new Vector3(x, y, z)); }

		//#### Movement
		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo) { position = position + (relativeTo == Space.Self ? TransformDirection(translation) : translation); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) _localRot = _localRot * q;
			else rotation = q * rotation;
		}
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo); }
		public void LookAt(Transform target) { if (target != null) LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.x != 0f || d.y != 0f || d.z != 0f) rotation = Quaternion.LookRotation(d);
		}

		//#### Hierarchy
		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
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
		public int childCount { get { return _children.Count; } }
		public Transform GetChild(int index) { return _children[index]; }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t._parent) if (t == (object)p) return true; return false; }
		public void DetachChildren() { foreach (Transform c in _children.ToArray()) c.parent = null; }
		public int GetSiblingIndex() { return _parent == null ? 0 : _parent._children.IndexOf(this); }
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
		public Transform FindChild(string name) { return Find(name); }
		public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }
	}
}
