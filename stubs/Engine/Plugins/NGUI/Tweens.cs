// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenAlpha, TweenRotation,
// TweenTransform), UIPlayTween and UISpriteAnimation. A playing tween jumps to its end on its next
// Update and then runs its finished callbacks (a looping one stays at its end and never finishes);
// a sprite animation plays once.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public static UITweener current;

	public float delay;
	public float duration = 1f;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	[System.NonSerialized] bool mForward = true;

	/// <summary>Puts the tweened value at factor (0 = from, 1 = to).</summary>
	protected abstract void OnUpdate(float factor, bool isFinished);

	void Update()
	{
		OnUpdate(mForward ? 1f : 0f, true);
		enabled = false;
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onFinished); }
		finally { current = null; }
	}

	public void Play() { Play(true); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void Play(bool forward)
	{
		mForward = forward;
		enabled = true;
	}

	public void ResetToBeginning() { OnUpdate(mForward ? 0f : 1f, false); }

	public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

	protected static float Lerp(float a, float b, float f) { return a + (b - a) * f; }
	protected static Vector3 Lerp(Vector3 a, Vector3 b, float f) { return new Vector3(Lerp(a.x, b.x, f), Lerp(a.y, b.y, f), Lerp(a.z, b.z, f)); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = Lerp(from, to, factor); }
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished) { transform.localEulerAngles = Lerp(from, to, factor); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		float a = Lerp(from, to, factor);
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = a;
	}
}

public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		Transform t = factor < 0.5f ? from : to;
		if (t == null) return;
		transform.position = t.position;
		transform.rotation = t.rotation;
		transform.localScale = t.localScale;
	}
}

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup;
	public bool resetOnPlay;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	[System.NonSerialized] int mActive;

	/// <summary>A click plays it forward (NGUI's default trigger).</summary>
	void OnClick() { if (enabled) Play(true); }

	/// <summary>Plays the target's (by default its own object's) tweens of tweenGroup; onFinished
	/// runs when all have ended. An inactive target plays nothing.</summary>
	public void Play(bool forward)
	{
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		if (!go.activeInHierarchy) return;
		mActive = 0;
		foreach (UITweener tw in go.GetComponents<UITweener>())
		{
			if (tw.tweenGroup != tweenGroup) continue;
			++mActive;
			if (resetOnPlay) tw.ResetToBeginning();
			tw.Play(forward);
			EventDelegate.Add(tw.onFinished, OnFinished, true);
		}
		if (mActive == 0) Finish();
	}

	void OnFinished()
	{
		if (--mActive == 0) Finish();
	}

	void Finish() { EventDelegate.Execute(onFinished); }
}

public class UISpriteAnimation : MonoBehaviour
{
	/// <summary>The game's NGUI build: called when the animation has shown its last frame.</summary>
	public System.Action OnAniFinished;
	[System.NonSerialized] bool mActive = true;

	/// <summary>The animation (played once) jumps to its last frame on its next Update.</summary>
	void Update()
	{
		if (!mActive) return;
		mActive = false;
		if (OnAniFinished != null) OnAniFinished();
	}

	public void Reset() { mActive = true; }
}
