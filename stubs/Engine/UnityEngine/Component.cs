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
		/// <summary>A component made with new (on no GameObject) is Unity's null object.</summary>
		internal override bool IsAlive { get { return !destroyed && go != null; } }
		public Transform transform { get { return go?.transform; } }
		public override string name { get { return go?.name; } set { if (go != null) go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.CompareTag(t); }
		/// <summary>Unity 4's Component.active: its GameObject's active flag.</summary>
		public bool active { get { return go.active; } set { go.active = value; } }
		public ParticleSystem particleSystem { get { return go.GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return go.GetComponent<Camera>(); } }

		/// <summary>Calls the named method (with one argument) on every MonoBehaviour of this GameObject.</summary>
		public void SendMessage(string methodName, object value)
		{
			// A method that no script has is skipped silently, where Unity's SendMessage with this
			// signature logs an error when nothing receives it.
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Loop.Call((MonoBehaviour)c, methodName, value);
		}

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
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

		public Coroutine StartCoroutine(IEnumerator routine) { return Loop.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator e = Loop.Call(this, methodName) as IEnumerator;
			return e == null ? null : Loop.StartCoroutine(this, e);
		}
		public void StopAllCoroutines() { Loop.StopCoroutines(this); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

		public void Invoke(string methodName, float time) { Loop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Loop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Loop.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
		public void CancelInvoke(string methodName) { Loop.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }
		public bool IsInvoking(string methodName) { return Loop.invokes.Exists(i => ReferenceEquals(i.owner, this) && i.method == methodName); }
	}
}
