// Stand-in for Unity's Physics (UnityEngine): raycasts and overlaps against collider bounds, a fixed step that moves
// rigidbodies (wheel model included) and sends OnTriggerEnter/OnTriggerExit and OnCollisionEnter. No gravity, no collision response.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Physics
	{
		class PairComparer : IEqualityComparer<(Collider, Collider)>
		{
			public bool Equals((Collider, Collider) a, (Collider, Collider) b) { return ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2); }
			public int GetHashCode((Collider, Collider) p) { return RuntimeHelpers.GetHashCode(p.Item1) * 31 + RuntimeHelpers.GetHashCode(p.Item2); }
		}
		static HashSet<(Collider, Collider)> _triggers = new HashSet<(Collider, Collider)>(new PairComparer());
		static HashSet<(Collider, Collider)> _contacts = new HashSet<(Collider, Collider)>(new PairComparer());

		static List<Collider> _ActiveColliders(bool wheels)
		{
			List<Collider> list = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
				if (c != null && c._Active && (wheels || !(c is WheelCollider))) list.Add(c);
			return list;
		}

		//################################## queries
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance); }
		// nearest hit; triggers are hit, colliders the ray starts inside are not, wheels are not
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			if (ray.direction.sqrMagnitude < 0.5f) return false;
			float best = distance;
			bool found = false;
			// Every active non-wheel collider is tested whatever its layer; Unity's overload
			// without a mask uses its default raycast layers, which leave out the Ignore Raycast
			// layer.
			foreach (Collider c in _ActiveColliders(false))
			{
				float t;
				if (c._Contains(ray.origin) || !c._Raycast(ray, out t) || t > best) continue;
				best = t; found = true;
				hitInfo._collider = c; hitInfo._distance = t; hitInfo._point = ray.GetPoint(t);
			}
			return found;
		}

		// colliders whose bounds touch the sphere (as Unity 4 documents it)
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in _ActiveColliders(true))
				if (c.bounds.SqrDistance(position) <= radius * radius) found.Add(c);
			return found.ToArray();
		}

		//################################## fixed step
		internal static void Simulate(float dt)
		{
			List<Collider> colliders = _ActiveColliders(true);
			Dictionary<Rigidbody, List<WheelCollider>> wheels = new Dictionary<Rigidbody, List<WheelCollider>>(ReferenceEqualityComparer.Instance as IEqualityComparer<Rigidbody>);
			List<Collider> solids = new List<Collider>();
			List<Rigidbody> owners = new List<Rigidbody>();
			foreach (Collider c in colliders)
			{
				Rigidbody rb = c.attachedRigidbody;
				WheelCollider w = c as WheelCollider;
				if (w == null) { solids.Add(c); owners.Add(rb); continue; }
				if (rb == null) { w._Spin(0f); continue; }
				List<WheelCollider> l;
				if (!wheels.TryGetValue(rb, out l)) wheels[rb] = l = new List<WheelCollider>();
				l.Add(w);
			}
			foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
			{
				if (rb == null || !rb.gameObject.activeInHierarchy) continue;
				List<WheelCollider> l;
				wheels.TryGetValue(rb, out l);
				rb._Step(dt, l);
			}

			HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>(new PairComparer());
			HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>(new PairComparer());
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>(), hits = new List<(Collider, Collider)>();
			for (int i = 0; i < solids.Count; i++)
			{
				for (int j = i + 1; j < solids.Count; j++)
				{
					Collider a = solids[i], b = solids[j];
					Rigidbody ra = owners[i], rb = owners[j];
					if ((object)ra == null && (object)rb == null || ReferenceEquals(ra, rb)) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !((object)ra != null && !ra.isKinematic) && !((object)rb != null && !rb.isKinematic)) continue;
					if (!a._Overlaps(b)) continue;
					(Collider, Collider) p = (a, b);
					if (trigger) { triggers.Add(p); if (!_triggers.Contains(p)) entered.Add(p); }
					else { contacts.Add(p); if (!_contacts.Contains(p)) hits.Add(p); }
				}
			}
			HashSet<Collider> live = new HashSet<Collider>(solids, ReferenceEqualityComparer.Instance as IEqualityComparer<Collider>);
			List<(Collider, Collider)> exited = new List<(Collider, Collider)>();
			foreach ((Collider, Collider) p in _triggers)
				if (!triggers.Contains(p) && live.Contains(p.Item1) && live.Contains(p.Item2)) exited.Add(p);
			_triggers = triggers;
			_contacts = contacts;

			foreach ((Collider a, Collider b) in entered) { _Send(a, "OnTriggerEnter", b); _Send(b, "OnTriggerEnter", a); }
			foreach ((Collider a, Collider b) in exited) { _Send(a, "OnTriggerExit", b); _Send(b, "OnTriggerExit", a); }
			foreach ((Collider a, Collider b) in hits)
			{
				Bounds ba = a.bounds, bb = b.bounds;
				Bounds overlap = new Bounds();
				overlap.SetMinMax(Vector3.Max(ba.min, bb.min), Vector3.Min(ba.max, bb.max));
				// Each collision carries one contact at the center of the two bounds' overlap, and
				// this code sets no contact normal or relative velocity; Unity reports the
				// solver's contact points with their normals.
				_Send(a, "OnCollisionEnter", _Collision(b, b.attachedRigidbody, overlap.center));
				_Send(b, "OnCollisionEnter", _Collision(a, a.attachedRigidbody, overlap.center));
			}
		}

		static Collision _Collision(Collider other, Rigidbody otherBody, Vector3 point)
		{
			Collision c = new Collision();
			c._collider = other; c._rigidbody = otherBody;
			c._contacts = new ContactPoint[] { new ContactPoint { _point = point } };
			return c;
		}

		// to the collider's object, and to its rigidbody's object when that is another one
		static void _Send(Collider self, string message, object arg)
		{
			if (self == null) return;
			GameObject go = self.gameObject;
			Rigidbody rb = self.attachedRigidbody;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			if (rb != null && rb.gameObject != go) rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
