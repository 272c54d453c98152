// Stand-in for Unity's Collision and ContactPoint (UnityEngine): what OnCollisionEnter receives.
namespace UnityEngine
{
	public struct ContactPoint
	{
		internal Vector3 _point;

		public Vector3 point { get { return _point; } }
	}

	public class Collision
	{
		internal Rigidbody _rigidbody;
		internal Collider _collider;
		internal ContactPoint[] _contacts;

		/// <summary>
		/// Returns the stored array itself; Unity allocates a new copy on each call.
		/// </summary>
		public ContactPoint[] contacts { get { return _contacts; } }
		public Transform transform { get { return _rigidbody != null ? _rigidbody.transform : _collider.transform; } }
	}
}
