// Stand-in for NGUITools: the helpers the scripts call on the object model.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	/// <summary>A new child of parent: a copy of prefab (or a blank object when prefab is null)
	/// with its local position, rotation and scale reset and the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab) { return AddChild(parent, prefab, true); }

	/// <summary>The game's NGUI build: with clone false, prefab itself (not a copy) is moved
	/// under parent, as its callers go on using the object they passed.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab, bool clone)
	{
		GameObject go = prefab == null ? new GameObject() : clone ? (GameObject)Object.Instantiate(prefab) : prefab;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>Every enabled component of type T on an active object.</summary>
	public static T[] FindActive<T>() where T : Component
	{
		List<T> list = new List<T>();
		foreach (GameObject root in Loop.roots.ToArray())
			if (root.IsAlive && root.activeInHierarchy)
				foreach (T c in root.GetComponentsInChildren<T>())
					if (!(c is Behaviour) || ((Behaviour)(Component)c).enabled) list.Add(c);
		return list.ToArray();
	}
}
