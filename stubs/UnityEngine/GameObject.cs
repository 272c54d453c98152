// Stand-in for Unity's GameObject (UnityEngine): components, activation, tags, Find, messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static List<GameObject> _all = new List<GameObject>();
		internal List<Component> _components = new List<Component>();
		internal bool _activeSelf = true, _keep, _prefab;
		internal string _tag = "Untagged";
		Transform _transform;
		/// <summary>
		/// Any value is accepted here; Unity logs an error for a layer outside 0 to 31.
		/// </summary>
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform._go = this;
			_components.Add(_transform);
			_all.Add(this);
		}

		public Transform transform { get { return _transform; } }
		/// <summary>
		/// Any tag string is accepted here; Unity throws for a tag not defined in the tag manager.
		/// </summary>
		public string tag { get { return _tag; } set { _tag = value; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy { get { return _activeSelf && !_destroyed && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		//#### Activation
		public void SetActive(bool value)
		{
			if (_activeSelf == value || _destroyed) return;
			_Reactivate(() => _activeSelf = value);
		}
		// Runs change, then sends Awake/OnEnable/OnDisable to what became active or inactive under this object
		internal void _Reactivate(Action change)
		{
			var tree = new List<GameObject>(); _Collect(tree);
			var was = new bool[tree.Count];
			for (int i = 0; i < tree.Count; i++) was[i] = tree[i].activeInHierarchy;
			change();
			for (int i = 0; i < tree.Count; i++)
				if (tree[i].activeInHierarchy != was[i]) foreach (Component c in tree[i]._components.ToArray()) c._Sync();
		}
		internal void _Collect(List<GameObject> l)
		{
			l.Add(this);
			foreach (Transform t in _transform._children) t.gameObject._Collect(l);
		}
		internal void _SyncTree()
		{
			var tree = new List<GameObject>(); _Collect(tree);
			foreach (GameObject g in tree) if (g.activeInHierarchy) foreach (Component c in g._components.ToArray()) c._Sync();
		}

		//#### Components
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return _transform;
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c._go = this;
			if (c is MonoBehaviour) EngineHost._SerializerDefaults(c, c.GetType(), 0);
			_components.Add(c);
			if (activeInHierarchy) c._Sync();
			return c;
		}

		public T GetComponent<T>() { Component c = GetComponent(typeof(T)); return c == null ? default(T) : (T)(object)c; }
		public Component GetComponent(Type type)
		{
			foreach (Component c in _components) if (!c._destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component[] GetComponents(Type type)
		{
			var l = new List<Component>();
			foreach (Component c in _components) if (!c._destroyed && type.IsInstanceOfType(c)) l.Add(c);
			return l.ToArray();
		}
		public T GetComponentInChildren<T>() { Component c = GetComponentInChildren(typeof(T)); return c == null ? default(T) : (T)(object)c; }
		public Component GetComponentInChildren(Type type) { Component[] a = GetComponentsInChildren(type, false); return a.Length > 0 ? a[0] : null; }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return _Cast<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var tree = new List<GameObject>(); _Collect(tree);
			var l = new List<Component>();
			foreach (GameObject g in tree) if (includeInactive || g.activeInHierarchy) l.AddRange(g.GetComponents(type));
			return l.ToArray();
		}
		public T GetComponentInParent<T>() { Component c = GetComponentInParent(typeof(T)); return c == null ? default(T) : (T)(object)c; }
		public Component GetComponentInParent(Type type) { Component[] a = GetComponentsInParent(type, false); return a.Length > 0 ? a[0] : null; }
		public Component[] GetComponentsInParent(Type type, bool includeInactive)
		{
			var l = new List<Component>();
			for (Transform t = _transform; t != null; t = t._parent)
				if (includeInactive || t.gameObject.activeInHierarchy) l.AddRange(t.gameObject.GetComponents(type));
			return l.ToArray();
		}
		static T[] _Cast<T>(Component[] a) { var r = new T[a.Length]; for (int i = 0; i < a.Length; i++) r[i] = (T)(object)a[i]; return r; }

		//#### Find
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] p = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject g in _all)
					if (g.name == p[0] && g._transform._parent == null && g.activeInHierarchy)
					{
						Transform t = p.Length > 1 ? g._transform.Find(p[1]) : g._transform;
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject g in _all) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var l = new List<GameObject>();
			// A tag that is not defined just gives an empty array here, whereas Unity throws.
			foreach (GameObject g in _all) if (g._tag == tag && g.activeInHierarchy) l.Add(g);
			return l.ToArray();
		}

		//#### Messages
		public void SendMessage(string methodName) { _Send(methodName, null, false, SendMessageOptions.RequireReceiver, 0); }
		public void SendMessage(string methodName, object value) { _Send(methodName, value, true, SendMessageOptions.RequireReceiver, 0); }
		public void SendMessage(string methodName, SendMessageOptions options) { _Send(methodName, null, false, options, 0); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { _Send(methodName, value, true, options, 0); }
		public void SendMessageUpwards(string methodName) { _Send(methodName, null, false, SendMessageOptions.RequireReceiver, 1); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { _Send(methodName, null, false, options, 1); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { _Send(methodName, value, true, options, 1); }
		public void BroadcastMessage(string methodName, object parameter) { _Send(methodName, parameter, true, SendMessageOptions.RequireReceiver, 2); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { _Send(methodName, null, false, options, 2); }

		// dir: 0 this object, 1 upwards through parents, 2 down through children
		void _Send(string method, object arg, bool hasArg, SendMessageOptions options, int dir)
		{
			var targets = new List<GameObject>();
			if (dir == 2) _Collect(targets);
			else for (Transform t = _transform; t != null; t = dir == 1 ? t._parent : null) targets.Add(t.gameObject);
			bool found = false;
			foreach (GameObject g in targets)
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g._components.ToArray())
					if (c is MonoBehaviour && !c._destroyed && EngineHost._Message(c, method, arg, hasArg)) found = true;
			}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		//#### Destroy
		internal override void _DestroyNow()
		{
			if (_destroyed) return;
			var tree = new List<GameObject>(); _Collect(tree);
			foreach (GameObject g in tree)
				foreach (Component c in g._components.ToArray()) if (c is Behaviour) ((Behaviour)c)._SetOn(false);
			foreach (GameObject g in tree)
				foreach (Component c in g._components.ToArray()) c._OnDestroyed();
			Transform p = _transform._parent;
			if (p != null) p._children.Remove(_transform);
			foreach (GameObject g in tree) { g._destroyed = true; _all.Remove(g); }
		}
	}
}
