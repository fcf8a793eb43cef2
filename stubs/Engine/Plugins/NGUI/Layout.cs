// Stand-in for NGUI's layout components: UIGrid and UITable place their children (in order, by
// name when sorted) on Reposition; UIScrollView moves its content as plain position values;
// UIWrapContent holds its settings.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted;
	public bool repositionNow;

	void Start() { Reposition(); }

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	/// <summary>Places the active children in cells, line by line (maxPerLine a line when set);
	/// sorted by name first when sorted is set, and the children's order follows.</summary>
	public void Reposition()
	{
		List<Transform> list = NGUILayout.Children(transform, sorted);
		for (int i = 0; i < list.Count; ++i)
		{
			int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
			list[i].localPosition = new Vector3(cellWidth * x, -cellHeight * y, list[i].localPosition.z);
		}
	}
}

public class UITable : MonoBehaviour
{
	public bool sorted;
	public bool repositionNow;

	void Start() { Reposition(); }

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	/// <summary>Places the active children one under another by the height of their widgets;
	/// sorted by name first when sorted is set, and the children's order follows.</summary>
	public void Reposition()
	{
		float y = 0f;
		foreach (Transform t in NGUILayout.Children(transform, sorted))
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t);
			t.localPosition = new Vector3(-b.min.x, y - b.max.y, t.localPosition.z);
			y -= b.size.y;
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public OnDragNotification onDragFinished;
	/// <summary>The game's NGUI build: told the amount of a finished drag.</summary>
	public Action<float> onDragFinished_St;
	const float scrollWheelFactor = 0.25f;
	[NonSerialized] bool mInit;
	[NonSerialized] Vector3 mStartPos;
	[NonSerialized] Vector2 mStartOffset;
	[NonSerialized] UIPanel mPanel;

	public UIPanel panel { get { Init(); return mPanel; } }

	void Init()
	{
		if (mInit) return;
		mInit = true;
		mPanel = GetComponent<UIPanel>();
		mStartPos = transform.localPosition;
		if (mPanel != null) mStartOffset = mPanel.clipOffset;
	}

	void Awake() { Init(); }

	/// <summary>Moves the content back to where it started.</summary>
	public void ResetPosition()
	{
		Init();
		transform.localPosition = mStartPos;
		if (mPanel != null) mPanel.clipOffset = mStartOffset;
	}

	/// <summary>Moves the content and, the other way, the panel's clip window.</summary>
	public void MoveRelative(Vector3 relative)
	{
		Init();
		transform.localPosition = transform.localPosition + relative;
		if (mPanel != null) mPanel.clipOffset = new Vector2(mPanel.clipOffset.x - relative.x, mPanel.clipOffset.y - relative.y);
	}

	/// <summary>A mouse wheel turn: moves the content along its axis.</summary>
	public void Scroll(float delta)
	{
		if (enabled && gameObject.activeInHierarchy) MoveRelative(new Vector3(0f, -delta * scrollWheelFactor * 100f, 0f));
	}

	/// <summary>A press on the content; its release ends a drag.</summary>
	public void Press(bool pressed)
	{
		if (pressed) return;
		if (onDragFinished != null) onDragFinished();
		if (onDragFinished_St != null) onDragFinished_St(0f);
	}
}

public class UIWrapContent : MonoBehaviour
{
}

static class NGUILayout
{
	/// <summary>The children of t to lay out; when sorted they are ordered by name and moved to
	/// that order among t's children.</summary>
	public static List<Transform> Children(Transform t, bool sorted)
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform c = t.GetChild(i);
			if (c.gameObject.activeSelf) list.Add(c);
		}
		if (sorted)
		{
			list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
			foreach (Transform c in list)
			{
				t.children.Remove(c);
				t.children.Add(c);
			}
		}
		return list;
	}
}
