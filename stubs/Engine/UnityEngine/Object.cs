// Stand-in for UnityEngine.Object: base of every engine object (name, Unity-style null checks,
// Destroy at the end of the frame, DestroyImmediate, DontDestroyOnLoad, Instantiate).
using System;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		internal virtual bool IsAlive { get { return !destroyed; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || !a.IsAlive, bn = ReferenceEquals(b, null) || !b.IsAlive;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && o.IsAlive; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !IsAlive; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			// This stub runs scheduled destruction through Loop.ScheduleDestroy at Time.time plus
			// the delay, and a null or already destroyed object is skipped without any message.
			if (obj) Loop.ScheduleDestroy(obj, Time.time + t);
		}
		public static void DestroyImmediate(Object obj) { if (obj) Loop.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			if (!target) return;
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Unity only honours DontDestroyOnLoad for root objects and warns on a child, while
			// this stub always keeps the whole root hierarchy of the target.
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original) { return Cloner.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Cloner.Clone(original);
			Transform t = o is GameObject ? ((GameObject)o).transform : (o as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return o;
		}
	}
}
