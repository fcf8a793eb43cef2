/*
 * Toggle base that links components through shared static tables keyed by an integer group. Group
 * 0 means ungrouped: such toggles are never listed, never recorded as checked and fire no group
 * callback. Within a group, Trigger acts like a radio button: it unchecks the recorded checked
 * member and checks this one. The group's one registered callback fires whenever a member becomes
 * checked. Awake and OnEnable join the group and apply startCheck. OnDisable and OnDestroy leave
 * the group, so re-enabling repeats that setup. Subclasses draw state through the four virtual
 * render hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ToggleBase : UIViewBase
{
	public class ToggleCheckedChangedEvent
	{
		public ToggleBase lastCheckedObject;
		public ToggleBase currentCheckedObject;
	}

	public class ToggleCheckedChangedEvent<T> where T:ToggleBase
	{
		public T lastCheckedObject;
		public T currentCheckedObject;
	}


	/// <summary>
	/// Live members of each group; a toggle joins in Init and leaves in OnDisable or OnDestroy.
	/// </summary>
	static Dictionary<int, HashSet<ToggleBase>> dict = new Dictionary<int, HashSet<ToggleBase>> ();
	/// <summary>
	/// The member last checked in each group. Unchecking leaves the entry in place; only
	/// RemoveToggle or a newer check replaces it.
	/// </summary>
	static Dictionary<int, ToggleBase> checkedDict = new Dictionary<int, ToggleBase> ();
	/// <summary>
	/// One callback per group; a later Register for the same group overwrites the earlier one.
	/// </summary>
	static Dictionary<int, Action<ToggleCheckedChangedEvent>> changedActionDict = new Dictionary<int, Action<ToggleCheckedChangedEvent>> ();
	static Dictionary<int, bool> stateDict = new Dictionary<int, bool> ();

	public int group;
	public bool startCheck;

	public Action<ToggleCheckedChangedEvent> OnCheckedChange;

	public bool isEnabled;
	public bool IsEnabled 
	{
		get
		{
			return isEnabled;
		}
		set
		{
			if (value == isEnabled)
				return;
			isEnabled = value;
			if (value)
				OnEnableRender ();
			else
				OnDisableRender ();
		}
	}
	public bool isChecked;
	public bool IsChecked
	{
		get
		{
			return isChecked;
		}
		private set
		{
			if (value == isChecked)
				return;
			
			isChecked = value;
			// Becoming checked records this toggle and fires the group callback before the render
			// hook. Becoming unchecked only renders.
			if (value)
			{
				UpdateCheckDict ();
				OnSetCheckedRender ();
			}
			else
			{
				OnCancelCheckedRender ();
			}
		}
	}

	public ToggleBase CheckedObject(int group)
	{
		if (group == 0)
			return null;
		if (checkedDict.ContainsKey (group))
			return checkedDict [group];
		return null;
	}

	void UpdateCheckDict()
	{
		if (group == 0)
			return;

		ToggleBase lastOne = null;
		if (checkedDict.ContainsKey (group))
			lastOne = checkedDict [group];
		
		checkedDict [group] = this;
		if (changedActionDict.ContainsKey (group))
		{
			ToggleCheckedChangedEvent e = new ToggleCheckedChangedEvent ();
			e.lastCheckedObject = lastOne;
			e.currentCheckedObject = this;
			changedActionDict [group] (e);
		}
	}

	public static void Register(int group, Action<ToggleCheckedChangedEvent> action)
	{
		if (group == 0)
			return;
		changedActionDict [group] = action;
	}

	public static void Register<T>(int group, Action<ToggleCheckedChangedEvent<T>> action) where T:ToggleBase
	{
		// The wrapper casts with as, so members not of type T arrive as null. A null action is
		// dropped here.
		Register (group, e =>
		{
			if (action == null)
				return;
			var c = new ToggleCheckedChangedEvent<T> ();
			c.currentCheckedObject = e.currentCheckedObject as T;
			c.lastCheckedObject = e.lastCheckedObject as T;
			action (c);
		});
	}

	static void SetState(int group, bool state)
	{
		if (dict.ContainsKey (group))
		{
			var q = dict [group];
			foreach (var a in q)
				a.IsEnabled = state;
		}
	}

	public static void Enable(int group)
	{
		SetState (group, true);
	}

	public static void Disable(int group)
	{
		SetState (group, false);
	}

	public void Trigger()
	{
		if (!isInit)
			Init ();
		if (!isEnabled)
			return;
		if (!dict.ContainsKey (group))
		{
			// A toggle outside any listed group just flips between checked and unchecked.
			IsChecked = !IsChecked;
			return;
		}

		var container = dict [group];
		if (!container.Contains (this))
		{
			IsChecked = !IsChecked;
			return;
		}
		// A grouped toggle that is already checked stays checked; Trigger never unchecks it.
		if (IsChecked)
			return;
		if (checkedDict.ContainsKey (group))
		{
			var lastOne = checkedDict [group];
			lastOne.IsChecked = false;
		}
		IsChecked = true;
	}

	void Awake()
	{
		Init ();
	}
	public bool isInit;
	void Init()
	{
		if (isInit)
			return;
		OnInit ();
		AddToggle (this);
		IsEnabled = true;
		// Storing the opposite of startCheck first makes the IsChecked assignment below count as a
		// change, so the render hook always runs. When startCheck is true, the group callback also
		// fires.
		isChecked = !startCheck;
		// A start-checked toggle takes over from any other member already recorded as checked.
		if (startCheck && checkedDict.ContainsKey (group) && checkedDict [group] != this)
			checkedDict [group].IsChecked = false;
		IsChecked = startCheck;

		isInit = true;
	}

	protected virtual void OnInit()
	{
		
	}

	void OnEnable()
	{
		Init ();
	}

	void OnDisable()
	{
		// Clearing isInit makes the next OnEnable redo the setup, which resets the checked state
		// to startCheck.
		RemoveToggle (this);
		isInit = false;
	}
		

	void OnDestroy()
	{
		RemoveToggle (this);
		isInit = false;
	}

	protected static void AddToggle(ToggleBase toggle)
	{
		if (toggle.group == 0)
			return;
		if (!dict.ContainsKey (toggle.group))
			dict [toggle.group] = new HashSet<ToggleBase> ();
		var a = dict [toggle.group];
		if (a.Contains (toggle))
			return;
		a.Add (toggle);
		dict [toggle.group] = a;
	}

	protected static void RemoveToggle(ToggleBase toggle)
	{
		if (!dict.ContainsKey (toggle.group))
			return;
		var a = dict [toggle.group];
		a.Remove (toggle);

		if (!checkedDict.ContainsKey (toggle.group))
			return;
		// A checked toggle that leaves the group no longer counts as the group's checked member.
		if (checkedDict [toggle.group] == toggle)
			checkedDict.Remove (toggle.group);
	}

	protected virtual void OnSetCheckedRender()
	{
	}

	protected virtual void OnCancelCheckedRender()
	{
	}

	protected virtual void OnEnableRender()
	{
	}

	protected virtual void OnDisableRender()
	{
		
	}
		
		
}
