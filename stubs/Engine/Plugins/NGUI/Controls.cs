// Stand-in for NGUI's controls: UIButton, UIImageButton, UIButtonScale, UIToggle,
// UIToggledObjects, UIProgressBar, UISlider, UIInput, UICamera and UIDragScrollView. They keep their
// state and run their events when NGUIHost delivers a touch (OnClick, OnPress, OnSelect).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public GameObject tweenTarget;
	public Color defaultColor = Color.white;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	[SerializeField] UILabel mButtonLabel;
	[SerializeField] Component mHint;
	[SerializeField] string mNormalSprite;
	bool mIsEnabled = true;

	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; }
	}

	void Awake() { if (tweenTarget == null) tweenTarget = gameObject; }

	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sp = (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UISprite>();
			if (sp != null) sp.spriteName = value;
		}
	}

	/// <summary>The game's NGUI build: the button's own label, the first under it; a button
	/// with none gets a blank one (as a prefab's serialized field would be filled).</summary>
	public UILabel mLabel
	{
		get
		{
			if (mButtonLabel == null) foreach (UILabel l in GetComponentsInChildren<UILabel>(true)) { mButtonLabel = l; break; }
			if (mButtonLabel == null) mButtonLabel = NGUIParts.Child(this, "mLabel", typeof(UILabel)) as UILabel;
			return mButtonLabel;
		}
		set { mButtonLabel = value; }
	}

	/// <summary>The game's NGUI build: the button's red-dot hint, a ButtonHint (the game's class,
	/// found and added by that name, since this assembly cannot name the game's types) under
	/// the button; one is added when there is none.</summary>
	public dynamic hint
	{
		get
		{
			if (mHint == null)
				foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>(true))
					if (mb.GetType().Name == "ButtonHint") { mHint = mb; break; }
			if (mHint == null) mHint = NGUIParts.Child(this, "hint", "ButtonHint");
			return mHint;
		}
	}

	/// <summary>Sets the button's label; with all set, every label under the button (a tab's
	/// normal and checked labels) gets the text.</summary>
	public void SetButtonLabel(string text, bool all = false)
	{
		mLabel.text = text;
		if (all) foreach (UILabel l in GetComponentsInChildren<UILabel>(true)) l.text = text;
	}

	void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UIImageButton : MonoBehaviour
{
	bool mIsEnabled = true;

	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; }
	}
}

public class UIButtonScale : MonoBehaviour
{
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
}

public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group;
	public bool startsActive;
	public bool optionCanBeNone;
	/// <summary>The game's NGUI build: a plain flag its callers set.</summary>
	public bool isNeedReset;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[System.NonSerialized] bool mIsActive = true;
	[System.NonSerialized] bool mStarted;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone) Set(value);
		}
	}

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	void Start()
	{
		if (mStarted) return;
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive);
	}

	void OnClick() { if (enabled) value = !value; }

	public void Set(bool state)
	{
		if (!mStarted)
		{
			mIsActive = state;
			startsActive = state;
			return;
		}
		if (mIsActive == state) return;
		if (group != 0 && state)
		{
			for (int i = 0, imax = list.Count; i < imax; )
			{
				UIToggle t = list[i];
				if (t != null && t != this && t.group == group) t.Set(false);
				if (list.Count != imax) { imax = list.Count; i = 0; }
				else ++i;
			}
		}
		mIsActive = state;
		if (current == null)
		{
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
	}
}

public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();
	public List<GameObject> deactivate = new List<GameObject>();

	void Awake()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle != null) EventDelegate.Add(toggle.onChange, Toggle);
	}

	public void Toggle()
	{
		if (!enabled || UIToggle.current == null) return;
		bool val = UIToggle.current.value;
		foreach (GameObject go in activate) if (go != null) go.SetActive(val);
		foreach (GameObject go in deactivate) if (go != null) go.SetActive(!val);
	}
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	public Transform thumb;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = System.Math.Clamp(value, 0f, 1f);
			if (mValue == v) return;
			mValue = v;
			ForceUpdate();
			if (current == null)
			{
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = null; }
			}
		}
	}

	/// <summary>Shows the value on the foreground: a sprite's fill amount.</summary>
	protected void ForceUpdate()
	{
		UISprite sp = foregroundWidget as UISprite;
		if (sp != null) sp.fillAmount = mValue;
	}
}

public class UISlider : UIProgressBar
{
	/// <summary>The game's NGUI build: called before a panel shows its sliders; brings the
	/// foreground up to the value.</summary>
	public void IsOpenEx() { ForceUpdate(); }
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public UILabel label;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string mValue = "";
	[SerializeField] string mDefaultText;
	[System.NonSerialized] bool mSelected;
	[System.NonSerialized] int mSelStart, mSelEnd;

	public string defaultText
	{
		get { Init(); return mDefaultText; }
		set { mDefaultText = value; UpdateLabel(); }
	}

	public string value
	{
		get { return mValue; }
		set
		{
			Init();
			value = Validate(value ?? "");
			if (mValue == value) return;
			mValue = value;
			mSelStart = mSelEnd = value.Length;
			UpdateLabel();
			if (current == null)
			{
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = null; }
			}
		}
	}

	public bool isSelected
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			mSelected = value;
			if (value) UICamera.selectedObject = gameObject;
			else if (UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
			UpdateLabel();
		}
	}

	public int selectionStart { get { return mSelStart; } set { mSelStart = Mathf.Clamp(value, 0, mValue.Length); } }
	public int selectionEnd { get { return mSelEnd; } set { mSelEnd = Mathf.Clamp(value, 0, mValue.Length); } }

	void Init()
	{
		if (mDefaultText == null) mDefaultText = label != null ? label.text : "";
	}

	void Awake() { Init(); UpdateLabel(); }

	void OnSelect(bool selected) { isSelected = selected; }

	/// <summary>Runs onSubmit, as the Enter key does.</summary>
	public void Submit()
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = null; }
	}

	/// <summary>NGUI's per-character check hook; with no validation set, text passes unchanged.</summary>
	public string Validate(string val) { return val; }

	public void UpdateLabel()
	{
		Init();
		if (label != null) label.text = string.IsNullOrEmpty(mValue) && !mSelected ? mDefaultText : mValue;
	}
}

public class UICamera : MonoBehaviour
{
	/// <summary>The hit of the last touch (NGUIHost sets it to the touched object's position).</summary>
	public static RaycastHit lastHit;
	/// <summary>The object that has the input focus.</summary>
	public static GameObject selectedObject;
	public delegate void VoidDelegate(GameObject go);
	/// <summary>Told of every click, after the clicked object's own handlers.</summary>
	public static VoidDelegate onClick;
}

public class UIDragScrollView : MonoBehaviour
{
}

/// <summary>Blank parts made for a widget whose prefab would have had them.</summary>
static class NGUIParts
{
	/// <summary>A new child of c's object named name with a component of type (a Type or a type
	/// name), its own serialized fields filled as the engine fills a placeholder's.</summary>
	public static Component Child(Component c, string name, object type)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = c.transform;
		Component part = type is System.Type ? go.AddComponent((System.Type)type) : go.AddComponent((string)type);
		Cloner.Fill(go, 1);
		return part;
	}
}
