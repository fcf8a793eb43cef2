// Stand-in for UnityEngine.GameObject: a named node with a Transform and a list of components,
// active flags (with OnEnable/OnDisable), component lookup and AddComponent (runs Awake/OnEnable).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset, keep;
		internal bool activeFlag = true;
		Transform trans;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			isAsset = Loop.buildingAsset > 0;
			trans = new Transform();
			Attach(trans);
			if (!isAsset) Loop.roots.Add(this);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any value is kept, where Unity reports an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted, where Unity rejects a tag that is not defined in its tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool CompareTag(string t) { return tag == t; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy
		{
			get { return activeFlag && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			bool was = activeInHierarchy;
			activeFlag = value;
			bool now = activeInHierarchy;
			if (was != now) Loop.ActivationChanged(this, now);
		}

		void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = Loop.FindType(className);
			return t == null ? null : AddComponent(t);
		}
		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return trans;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			Loop.Added(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (c.IsAlive && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() { return Collect<T>(false, true, false).ToArray(); }
		public T GetComponentInChildren<T>()
		{
			List<Component> l = Collect(typeof(T), true, false, true);
			return l.Count > 0 ? (T)(object)l[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(true, includeInactive, false).ToArray(); }

		List<T> Collect<T>(bool children, bool includeInactive, bool first)
		{
			List<T> r = new List<T>();
			foreach (Component c in Collect(typeof(T), children, includeInactive, first)) r.Add((T)(object)c);
			return r;
		}
		internal List<Component> Collect(Type type, bool children, bool includeInactive, bool first)
		{
			List<Component> r = new List<Component>();
			CollectInto(type, children, includeInactive, first, r);
			return r;
		}
		void CollectInto(Type type, bool children, bool includeInactive, bool first, List<Component> r)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components)
				if (c.IsAlive && type.IsInstanceOfType(c)) { r.Add(c); if (first) return; }
			if (!children) return;
			foreach (Transform t in trans.children)
			{
				t.gameObject.CollectInto(type, true, includeInactive, first, r);
				if (first && r.Count > 0) return;
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject root in Loop.roots.ToArray())
			{
				if (!root.IsAlive || !root.activeInHierarchy) continue;
				Transform t = Loop.FindPath(root.transform, name, false);
				if (t != null) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// An unknown tag gives null here, where Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject root in Loop.roots.ToArray())
			{
				Transform t = Loop.FindTag(root.transform, tag);
				if (t != null) return t.gameObject;
			}
			return null;
		}
	}
}
