// Stand-in for Unity's Collision and ContactPoint (UnityEngine): what OnCollisionEnter receives.
namespace UnityEngine
{
	public struct ContactPoint
	{
		internal Vector3 _point, _normal;
		internal Collider _this, _other;

		public Vector3 point { get { return _point; } }
		public Vector3 normal { get { return _normal; } }
		public Collider thisCollider { get { return _this; } }
		public Collider otherCollider { get { return _other; } }
		public float separation { get { return 0f; } }
	}

	public class Collision
	{
		internal Vector3 _relativeVelocity;
		internal Rigidbody _rigidbody;
		internal Collider _collider;
		internal ContactPoint[] _contacts;

		public Vector3 relativeVelocity { get { return _relativeVelocity; } }
		public Rigidbody rigidbody { get { return _rigidbody; } }
		public Collider collider { get { return _collider; } }
		public ContactPoint[] contacts { get { return _contacts; } }
		public Transform transform { get { return _rigidbody != null ? _rigidbody.transform : _collider.transform; } }
		public GameObject gameObject { get { return _rigidbody != null ? _rigidbody.gameObject : _collider.gameObject; } }
	}
}
