// Stand-in for Unity's player loop (UnityEngine): frames, scene loading, messages by reflection, serializer defaults.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs one frame in Unity's order: pending Starts, then fixed steps, each with FixedUpdate, a
	/// physics step and fixed-phase coroutines. Then come Update, due Invoke calls, coroutines,
	/// LateUpdate, one OnGUI pass, deferred destroys and any requested scene load. Messages reach
	/// methods by reflection, and the method lists are cached per type. Scene loading here only
	/// destroys root objects that are neither kept nor prefabs and then calls SceneBuilder, so
	/// scene contents come from host code, not from scene files.
	/// </summary>
	public static class EngineHost
	{
		public static string[] SceneNames = new string[0];
		public static Action<int> SceneBuilder;
		public static bool QuitRequested;
		internal static int _pendingLoad = -1;
		internal static List<KeyValuePair<Object, float>> _destroyQueue = new List<KeyValuePair<Object, float>>();
		internal class InvokeEntry { public MonoBehaviour owner; public string method; public float due, repeat; }
		internal static List<InvokeEntry> _invokes = new List<InvokeEntry>();
		internal static List<Coroutine> _coroutines = new List<Coroutine>();

		//#### Host API
		public static void LoadScene(int index)
		{
			_pendingLoad = -1;
			foreach (GameObject g in GameObject._all.ToArray())
				if (!g._destroyed && g.transform._parent == null && !g._keep && !g._prefab) g._DestroyNow();
			Application._loadedLevel = index;
			Application._loadedLevelName = index >= 0 && index < SceneNames.Length ? SceneNames[index] : "";
			if (SceneBuilder != null) SceneBuilder(index);
			foreach (MonoBehaviour m in _Live()) _Message(m, "OnLevelWasLoaded", index, true);
		}

		// A new inactive object kept across scene loads, for Instantiate: its clones are active
		public static GameObject NewPrefab(string name)
		{
			var g = new GameObject(name);
			g._activeSelf = false; g._prefab = true;
			return g;
		}

		public static void Click(string caption, int nth) { GUI._clickCaption = caption; GUI._clickNth = nth; }
		public static void TypeText(string text) { GUI._typed = text; }
		public static void SetSlider(float value) { GUI._slider = value; }

		public static void Reset()
		{
			foreach (GameObject g in GameObject._all.ToArray()) if (!g._destroyed && g.transform._parent == null) g._DestroyNow();
			GameObject._all.Clear();
			_destroyQueue.Clear(); _invokes.Clear(); _coroutines.Clear();
			_pendingLoad = -1; QuitRequested = false;
			Application._loadedLevel = 0; Application._loadedLevelName = "";
			Time._Reset(); Input._Reset(); GUI._Reset(); PlayerPrefs._path = null;
		}

		public static void Frame()
		{
			Input._BeginFrame();
			Time._BeginFrame();
			for (int i = 0; i < 10 && _RunStarts(); i++) { }
			// fixed steps
			Time._fixedAcc += Time.deltaTime;
			// At most eight fixed steps run in one frame, and any leftover time stays in the
			// accumulator for later frames, while Unity limits catch-up with a maximum delta time
			// instead of a step count.
			for (int n = 0; n < 8 && Time._fixedAcc >= Time.fixedDeltaTime * 0.999f; n++)
			{
				Time._fixedAcc -= Time.fixedDeltaTime;
				Time._inFixed = true;
				_Phase("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
				_ResumeCoroutines(1);
				Time._fixedTime += Time.fixedDeltaTime;
				Time._inFixed = false;
			}
			_Phase("Update");
			_RunInvokes();
			_ResumeCoroutines(0);
			_Phase("LateUpdate");
			GUI._Begin();
			_Phase("OnGUI");
			GUI._End();
			// deferred destroys
			for (int i = 0; i < _destroyQueue.Count; i++)
			{
				var e = _destroyQueue[i];
				if (e.Value > Time.time + Time.Eps) continue;
				_destroyQueue.RemoveAt(i--);
				if (e.Key != null) e.Key._DestroyNow();
			}
			if (_pendingLoad >= 0) LoadScene(_pendingLoad);
			Time._EndFrame();
			Input._EndFrame();
		}

		//#### Player loop pieces
		static List<MonoBehaviour> _Live()
		{
			var l = new List<MonoBehaviour>();
			foreach (GameObject g in GameObject._all.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g._components) { var m = c as MonoBehaviour; if (m != null && m._on && !m._destroyed) l.Add(m); }
			return l;
		}
		static bool _RunStarts()
		{
			bool any = false;
			foreach (MonoBehaviour m in _Live()) if (!m._started) { any = true; _Start(m); }
			return any;
		}
		static void _Start(MonoBehaviour m) { m._started = true; _Call(m, "Start"); }
		static void _Phase(string message)
		{
			foreach (MonoBehaviour m in _Live())
			{
				if (!m._on || m._destroyed) continue;
				if (!m._started) _Start(m);
				if (m._on && !m._destroyed) _Call(m, message);
			}
		}
		static void _RunInvokes()
		{
			foreach (InvokeEntry e in _invokes.ToArray())
			{
				if (!_invokes.Contains(e) || Time.time + Time.Eps < e.due) continue;
				if (e.owner._destroyed) { _invokes.Remove(e); continue; }
				if (e.repeat > 0f) e.due += e.repeat; else _invokes.Remove(e);
				_Call(e.owner, e.method);
			}
		}
		static void _ResumeCoroutines(int phase)
		{
			foreach (Coroutine c in _coroutines.ToArray())
			{
				if (c._owner._destroyed) { c._Stop(); continue; }
				if (c._Due(phase)) c._Step();
			}
		}

		//#### Messages by reflection
		static readonly Dictionary<Type, Dictionary<string, List<MethodInfo>>> _methods = new Dictionary<Type, Dictionary<string, List<MethodInfo>>>();
		static List<MethodInfo> _Candidates(Type type, string name)
		{
			Dictionary<string, List<MethodInfo>> d;
			if (!_methods.TryGetValue(type, out d))
			{
				_methods[type] = d = new Dictionary<string, List<MethodInfo>>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.GetParameters().Length > 1 || m.IsGenericMethodDefinition) continue;
						List<MethodInfo> l;
						if (!d.TryGetValue(m.Name, out l)) d[m.Name] = l = new List<MethodInfo>();
						l.Add(m);
					}
			}
			List<MethodInfo> r;
			return d.TryGetValue(name, out r) ? r : null;
		}
		internal static MethodInfo _Method(Type type, string name, bool hasArg, object arg)
		{
			List<MethodInfo> l = _Candidates(type, name);
			if (l == null) return null;
			MethodInfo none = null, one = null;
			foreach (MethodInfo m in l)
			{
				ParameterInfo[] p = m.GetParameters();
				if (p.Length == 0) { if (none == null) none = m; }
				else if (one == null || (arg != null && p[0].ParameterType.IsInstanceOfType(arg))) one = m;
			}
			if (hasArg) return one ?? none;
			return none ?? one;
		}
		static object[] _Args(MethodInfo m, object arg)
		{
			ParameterInfo[] p = m.GetParameters();
			if (p.Length == 0) return null;
			Type t = p[0].ParameterType;
			if (arg == null) return new[] { t.IsValueType ? Activator.CreateInstance(t) : null };
			if (!t.IsInstanceOfType(arg) && arg is IConvertible && (t.IsPrimitive || t.IsEnum))
				arg = t.IsEnum ? Enum.ToObject(t, arg) : Convert.ChangeType(arg, t);
			return new[] { arg };
		}
		internal static bool _Message(Component target, string name, object arg, bool hasArg)
		{
			MethodInfo m = _Method(target.GetType(), name, hasArg, arg);
			if (m == null) return false;
			_Invoke(m, target, arg);
			return true;
		}
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> _noArg = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		// Lifecycle messages and Invoke: methods without parameters
		internal static void _Call(MonoBehaviour target, string name)
		{
			Dictionary<string, MethodInfo> d;
			if (!_noArg.TryGetValue(target.GetType(), out d)) _noArg[target.GetType()] = d = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (!d.TryGetValue(name, out m))
			{
				List<MethodInfo> l = _Candidates(target.GetType(), name);
				d[name] = m = l == null ? null : l.Find(x => x.GetParameters().Length == 0);
			}
			if (m != null) _Invoke(m, target, null);
		}
		static void _Invoke(MethodInfo m, object target, object arg)
		{
			object r;
			try { r = m.Invoke(target, _Args(m, arg)); }
			catch (TargetInvocationException ex) { _LogException(ex.InnerException ?? ex); return; }
			catch (ArgumentException ex) { Debug.LogError("Failed to call function " + m.Name + " of class " + m.DeclaringType.Name + ": " + ex.Message); return; }
			var e = r as IEnumerator;
			if (e != null && target is MonoBehaviour) ((MonoBehaviour)target)._Start(e);
		}
		internal static void _LogException(Exception ex) { Debug.LogError(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace); }

		//#### Serializer defaults: empty arrays, lists, strings and serializable objects in serialized fields
		internal static void _SerializerDefaults(object o, Type type, int depth)
		{
			if (depth > 7) return;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in Object._Fields(t))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					if (f.GetValue(o) != null) continue;
					Type ft = f.FieldType;
					object v = null;
					if (ft == typeof(string)) v = "";
					else if (ft.IsArray && ft.GetArrayRank() == 1) v = Array.CreateInstance(ft.GetElementType(), 0);
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
					else if (Object._IsUserSerializable(ft) && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
					{
						v = Activator.CreateInstance(ft, true);
						_SerializerDefaults(v, ft, depth + 1);
					}
					if (v != null) f.SetValue(o, v);
				}
		}
	}
}
