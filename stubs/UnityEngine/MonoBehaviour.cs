// Stand-in for Unity's MonoBehaviour (UnityEngine): lifecycle messages, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool _started;

		internal override void _Awake() { EngineHost._Call(this, "Awake"); }
		internal override void _EnableChanged(bool on) { EngineHost._Call(this, on ? "OnEnable" : "OnDisable"); }
		internal override void _Deactivated() { StopAllCoroutines(); }
		internal override void _OnDestroyed()
		{
			if (_awoken) EngineHost._Call(this, "OnDestroy");
			_destroyed = true;
			StopAllCoroutines();
			CancelInvoke();
		}

		public static void print(object message) { Debug.Log(message); }

		//#### Invoke
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			MethodInfo m = EngineHost._Method(GetType(), methodName, false, null);
			if (m == null || m.GetParameters().Length != 0)
			{
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			EngineHost._invokes.Add(new EngineHost.InvokeEntry { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { EngineHost._invokes.RemoveAll(e => e.owner == (object)this); }
		public void CancelInvoke(string methodName) { EngineHost._invokes.RemoveAll(e => e.owner == (object)this && e.method == methodName); }
		public bool IsInvoking() { return EngineHost._invokes.Exists(e => e.owner == (object)this); }
		public bool IsInvoking(string methodName) { return EngineHost._invokes.Exists(e => e.owner == (object)this && e.method == methodName); }

		//#### Coroutines
		public Coroutine StartCoroutine(IEnumerator routine) { return _Start(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = EngineHost._Method(GetType(), methodName, value != null, value);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			return _Start(e, methodName);
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		internal Coroutine _Start(IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!"); return null; }
			var co = new Coroutine { _e = routine, _owner = this, _name = name };
			EngineHost._coroutines.Add(co);
			co._Step();
			return co;
		}
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in EngineHost._coroutines.ToArray()) if (c._owner == (object)this && c._e == routine) c._Stop(); }
		public void StopCoroutine(Coroutine routine) { if (routine != null && routine._owner == (object)this) routine._Stop(); }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in EngineHost._coroutines.ToArray()) if (c._owner == (object)this && c._name == methodName) c._Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine c in EngineHost._coroutines.ToArray()) if (c._owner == (object)this) c._Stop(); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float _s; public WaitForSeconds(float seconds) { _s = seconds; } }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator _e;
		internal MonoBehaviour _owner;
		internal string _name;
		internal bool _done;
		internal object _wait;          // what the routine last yielded
		internal float _until;
		internal int _frame;
		internal Coroutine _waiter;     // the routine waiting for this one to finish

		// Runs the routine up to its next yield
		internal void _Step()
		{
			if (_done) return;
			bool more;
			try { more = _e.MoveNext(); }
			catch (Exception ex) { EngineHost._LogException(ex); more = false; }
			if (!more) { _Finish(); return; }
			_wait = _e.Current; _frame = Time.frameCount;
			if (_wait is WaitForSeconds) _until = Time.time + ((WaitForSeconds)_wait)._s;
			else if (_wait is IEnumerator) { Coroutine sub = _owner._Start((IEnumerator)_wait, null); _wait = sub; }
			if (_wait is Coroutine)
			{
				var sub = (Coroutine)_wait;
				if (sub._done) _Step(); else sub._waiter = this;
			}
		}
		internal void _Finish()
		{
			_done = true;
			EngineHost._coroutines.Remove(this);
			Coroutine w = _waiter; _waiter = null;
			if (w != null && !w._done && w._wait == this) w._Step();
		}
		internal void _Stop() { _done = true; _waiter = null; EngineHost._coroutines.Remove(this); }

		// phase: 0 after Update, 1 after a fixed step, 2 end of frame
		internal bool _Due(int phase)
		{
			if (_done || _wait is Coroutine) return false;
			if (_wait is WaitForFixedUpdate) return phase == 1;
			if (_wait is WaitForEndOfFrame) return phase == 2;
			if (phase != 0 || Time.frameCount <= _frame) return false;
			return !(_wait is WaitForSeconds) || Time.time + Time.Eps >= _until;
		}
	}
}
