// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: components attached to a GameObject,
// the enabled flag (OnEnable/OnDisable), coroutines and Invoke/InvokeRepeating (run by the frame loop).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go?.transform; } }
		public override string name { get { return go?.name; } set { if (go != null) go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.CompareTag(t); }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && !destroyed && go.activeInHierarchy)
					Loop.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Loop.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator e = Loop.Call(this, methodName) as IEnumerator;
			return e == null ? null : Loop.StartCoroutine(this, e, methodName);
		}
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator e = Loop.Call(this, methodName, value) as IEnumerator;
			return e == null ? null : Loop.StartCoroutine(this, e, methodName);
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in Loop.coroutines) if (ReferenceEquals(c.owner, this) && c.root == routine) c.done = true;
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Loop.coroutines) if (ReferenceEquals(c.owner, this) && c.method == methodName) c.done = true;
		}
		public void StopAllCoroutines() { Loop.StopCoroutines(this); }

		public void Invoke(string methodName, float time) { Loop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Loop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Loop.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
		public void CancelInvoke(string methodName) { Loop.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }
		public bool IsInvoking() { return Loop.invokes.Exists(i => ReferenceEquals(i.owner, this)); }
		public bool IsInvoking(string methodName) { return Loop.invokes.Exists(i => ReferenceEquals(i.owner, this) && i.method == methodName); }
	}
}
