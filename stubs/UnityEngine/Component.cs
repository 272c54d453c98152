// Stand-in for Unity's Component and Behaviour (UnityEngine): owner object, lookups, messages, enabled.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject _go;
		internal bool _awoken;

		public GameObject gameObject { get { return _go; } }
		public Transform transform { get { return _go == null ? null : _go.transform; } }
		public override string name { get { return _go.name; } set { _go.name = value; } }
		public string tag { get { return _go.tag; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() { return _go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return _go.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() { return _go.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { _go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { _go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { _go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { _go.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName) { _go.SendMessageUpwards(methodName); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { _go.SendMessageUpwards(methodName, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { _go.SendMessageUpwards(methodName, value, options); }
		public void BroadcastMessage(string methodName, object parameter) { _go.BroadcastMessage(methodName, parameter); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { _go.BroadcastMessage(methodName, options); }

		// Called when the owner's active state may have changed: Awake once when active, then enable state
		internal virtual void _Sync() { if (!_destroyed && _go.activeInHierarchy) _awoken = true; }
		internal virtual void _OnCloned() { }
		internal virtual void _OnDestroyed() { _destroyed = true; }
		internal override void _DestroyNow()
		{
			if (_destroyed) return;
			// Destroying a Transform here destroys its whole GameObject; Unity refuses and logs an
			// error instead.
			if (this is Transform) { _go._DestroyNow(); return; }
			if (this is Behaviour) ((Behaviour)this)._SetOn(false);
			_OnDestroyed();
			_go._components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true, _on;
		public bool enabled
		{
			get { return _enabled; }
			set { if (_enabled == value) return; _enabled = value; if (_awoken) _SetOn(_enabled && _go.activeInHierarchy); }
		}

		internal override void _Sync()
		{
			if (_destroyed) return;
			bool act = _go.activeInHierarchy;
			if (act && !_awoken) { _awoken = true; _Awake(); }
			_SetOn(_enabled && act);
			if (!act) _Deactivated();
		}
		internal void _SetOn(bool on)
		{
			if (_on == on) return;
			_on = on;
			_EnableChanged(on);
		}
		internal virtual void _Awake() { }
		internal virtual void _Deactivated() { }
		internal virtual void _EnableChanged(bool on) { }
	}
}
