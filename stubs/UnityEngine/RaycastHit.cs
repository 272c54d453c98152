// Stand-in for Unity's RaycastHit (UnityEngine): what Physics.Raycast found.
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Vector3 _point;
		internal float _distance;
		internal Collider _collider;

		public Vector3 point { get { return _point; } }
		public float distance { get { return _distance; } }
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
