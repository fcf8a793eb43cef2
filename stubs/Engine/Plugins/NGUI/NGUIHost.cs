// Stand-in for NGUI's input side (what UICamera does when a touch lands on a widget), as a small
// static API for the Player stand-in, which has no camera, collider or raycast:
//   NGUIHost.Click(go)          press, release and click on go, as a tap does: OnPress(true),
//                               OnSelect, OnPress(false), OnClick sent to every MonoBehaviour on go
//                               (UIEventListener, UIButton.onClick, UIToggle, UIPlayTween and the
//                               game's own OnClick methods), then UICamera.onClick (told of every
//                               click). False when go is inactive or its button is disabled (a
//                               disabled button's collider takes no touch).
//   NGUIHost.Press(go, down)    OnPress(down) alone (a held press).
//   NGUIHost.Type(go, text)     selects go's UIInput and sets its value (onChange); a text ending
//                               in "\n" is submitted as the Enter key does (UIInput.onSubmit, then
//                               OnSubmit sent to the object, e.g. UIEventListener.onSubmit).
//   NGUIHost.Slide(go, value)   sets go's UISlider/UIProgressBar value as a drag does (onChange).
//   NGUIHost.Describe(go)       the widget state of go for a tree listing, e.g.
//                               "label: text", "toggle: on", "input: text", "button: disabled",
//                               "sprite: name" (when it has one); "" when go has none.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class NGUIHost
{
	public static bool Click(GameObject go)
	{
		if (!Touchable(go)) return false;
		UICamera.lastHit = new RaycastHit { point = go.transform.position };
		Notify(go, "OnPress", true);
		Select(go);
		Notify(go, "OnPress", false);
		if (go.activeInHierarchy) Notify(go, "OnClick");
		if (UICamera.onClick != null) UICamera.onClick(go);
		return true;
	}

	public static bool Press(GameObject go, bool pressed)
	{
		if (!Touchable(go)) return false;
		UICamera.lastHit = new RaycastHit { point = go.transform.position };
		if (pressed) Select(go);
		Notify(go, "OnPress", pressed);
		return true;
	}

	public static bool Type(GameObject go, string text)
	{
		UIInput input = go == null ? null : go.GetComponent<UIInput>();
		if (input == null || !go.activeInHierarchy) return false;
		Select(go);
		bool submit = text.EndsWith("\n");
		input.value = submit ? text.Substring(0, text.Length - 1) : text;
		if (submit)
		{
			input.Submit();
			Notify(go, "OnSubmit");
		}
		return true;
	}

	public static bool Slide(GameObject go, float value)
	{
		UIProgressBar bar = go == null ? null : go.GetComponent<UIProgressBar>();
		if (bar == null || !go.activeInHierarchy) return false;
		bar.value = value;
		return true;
	}

	public static string Describe(GameObject go)
	{
		List<string> parts = new List<string>();
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is UILabel) parts.Add("label: " + ((UILabel)c).text);
			else if (c is UISprite && !string.IsNullOrEmpty(((UISprite)c).spriteName)) parts.Add("sprite: " + ((UISprite)c).spriteName);
			else if (c is UIInput) parts.Add("input: " + ((UIInput)c).value);
			else if (c is UIToggle) parts.Add("toggle: " + (((UIToggle)c).value ? "on" : "off"));
			else if (c is UIProgressBar) parts.Add((c is UISlider ? "slider: " : "progress: ") + ((UIProgressBar)c).value.ToString("0.##", CultureInfo.InvariantCulture));
			else if (c is UIButton) parts.Add(((UIButton)c).isEnabled ? "button" : "button: disabled");
			else if (c is UIImageButton) parts.Add(((UIImageButton)c).isEnabled ? "button" : "button: disabled");
			else if (c is UIEventListener && !go.GetComponent<UIButton>()) parts.Add("button");
		}
		return string.Join(", ", parts);
	}

	static bool Touchable(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		foreach (UIButton b in go.GetComponents<UIButton>()) if (!b.isEnabled) return false;
		foreach (UIImageButton b in go.GetComponents<UIImageButton>()) if (!b.isEnabled) return false;
		return true;
	}

	static void Select(GameObject go)
	{
		GameObject old = UICamera.selectedObject;
		if (old == go) return;
		UICamera.selectedObject = go;
		if (old != null) Notify(old, "OnSelect", false);
		Notify(go, "OnSelect", true);
	}

	/// <summary>SendMessage as NGUI uses it: the named method with these arguments on every
	/// MonoBehaviour of go, private ones too; an exception is logged and the rest still run.</summary>
	public static void Notify(GameObject go, string method, params object[] args)
	{
		if (go == null) return;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			if (mb == null) continue;
			MethodInfo m = Find(mb.GetType(), method, args);
			if (m == null) continue;
			try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
		}
	}

	static MethodInfo Find(Type t, string name, object[] args)
	{
		for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name != name) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) return m;
				if (ps.Length == args.Length && ps[0].ParameterType.IsInstanceOfType(args[0])) return m;
			}
		}
		return null;
	}
}
