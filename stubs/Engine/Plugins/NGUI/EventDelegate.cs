// Stand-in for NGUI's EventDelegate (a callback kept in a list and run by Execute) and
// UIEventListener (the per-object delegates run by the messages NGUI sends on a touch). A delegate
// may name a target script and its method, as a prefab's serialized one does (cloned with the prefab).
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	internal bool oneShot;
	readonly Callback mCallback;
	MonoBehaviour mTarget;
	string mMethodName;

	EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	public bool Execute()
	{
		// NGUI also calls a method with a parameter, passing the value the prefab left unset (None).
		if (mCallback == null && mTarget != null) Loop.Call(mTarget, mMethodName, Loop.HasMethod(mTarget, mMethodName, 0) ? new object[0] : new object[] { null });
		if (mCallback == null) return mTarget != null;
		mCallback();
		return true;
	}

	public override bool Equals(object obj)
	{
		EventDelegate d = obj as EventDelegate;
		return d != null && Equals(mCallback, d.mCallback);
	}

	public override int GetHashCode() { return mCallback == null ? 0 : mCallback.GetHashCode(); }

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null) del.Execute();
			if (i >= list.Count) break;
			if (list[i] != del) continue;
			if (del != null && del.oneShot) list.RemoveAt(i);
			else ++i;
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		EventDelegate ed = new EventDelegate(callback);
		foreach (EventDelegate d in list) if (ed.Equals(d)) return d;
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		int i = list.IndexOf(new EventDelegate(callback));
		if (i < 0) return false;
		list.RemoveAt(i);
		return true;
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onSubmit;
	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public BoolDelegate onSelect;

	void OnSubmit() { if (onSubmit != null) onSubmit(gameObject); }
	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	/// <summary>The game's NGUI build: the listener of a widget's object.</summary>
	public static UIEventListener Get(Component c) { return Get(c.gameObject); }
}
