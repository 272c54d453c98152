// Stand-in for Unity's MonoBehaviour (UnityEngine): lifecycle messages, Invoke and coroutines.
using System;
using System.Collections;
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

		//#### Coroutines
		public Coroutine StartCoroutine(IEnumerator routine) { return _Start(routine); }
		internal Coroutine _Start(IEnumerator routine)
		{
			if (routine == null) return null;
			if (!gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!"); return null; }
			var co = new Coroutine { _e = routine, _owner = this };
			EngineHost._coroutines.Add(co);
			co._Step();
			return co;
		}
		public void StopAllCoroutines() { foreach (Coroutine c in EngineHost._coroutines.ToArray()) if (c._owner == (object)this) c._Stop(); }
	}

	public sealed class WaitForSeconds { internal float _s; public WaitForSeconds(float seconds) { _s = seconds; } }
	public sealed class WaitForFixedUpdate { }

	public sealed class Coroutine
	{
		internal IEnumerator _e;
		internal MonoBehaviour _owner;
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
			else if (_wait is IEnumerator) { Coroutine sub = _owner._Start((IEnumerator)_wait); _wait = sub; }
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

		// phase: 0 after Update, 1 after a fixed step
		internal bool _Due(int phase)
		{
			if (_done || _wait is Coroutine) return false;
			if (_wait is WaitForFixedUpdate) return phase == 1;
			if (phase != 0 || Time.frameCount <= _frame) return false;
			return !(_wait is WaitForSeconds) || Time.time + Time.Eps >= _until;
		}
	}
}
