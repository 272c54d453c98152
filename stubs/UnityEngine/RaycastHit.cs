// Stand-in for Unity's RaycastHit (UnityEngine): what Physics.Raycast found.
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Vector3 _point, _normal;
		internal float _distance;
		internal Collider _collider;

		public Vector3 point { get { return _point; } set { _point = value; } }
		public Vector3 normal { get { return _normal; } set { _normal = value; } }
		public float distance { get { return _distance; } set { _distance = value; } }
		public Collider collider { get { return _collider; } }
		public Rigidbody rigidbody { get { return _collider != null ? _collider.attachedRigidbody : null; } }
		// the rigidbody's transform when the collider has one, else the collider's
		public Transform transform
		{
			get
			{
				Rigidbody rb = rigidbody;
				if (rb != null) return rb.transform;
				return _collider != null ? _collider.transform : null;
			}
		}
	}
}
