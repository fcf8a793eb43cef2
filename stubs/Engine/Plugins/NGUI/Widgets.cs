// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UITexture), the atlas and font assets,
// UIPanel, UIAnchor and NGUIMath: they keep their values (text, sprite, colour, size) and draw
// nothing.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public virtual int width { get { return mWidth; } set { mWidth = value; } }
	public virtual int height { get { return mHeight; } set { mHeight = value; } }
	public Vector2 localSize { get { return new Vector2(width, height); } }
	public virtual Vector4 drawingDimensions { get { return new Vector4(-width * 0.5f, -height * 0.5f, width * 0.5f, height * 0.5f); } }

	public void SetDimensions(int w, int h)
	{
		mWidth = w;
		mHeight = h;
	}

	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	[SerializeField] string mText = "";

	public int fontSize = 16;
	public int spacingY;
	public bool applyGradient;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public Effect effectStyle;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public Overflow overflowMethod;
	public int maxLineCount;

	public string text { get { return mText; } set { mText = value ?? ""; } }

	/// <summary>The size the text takes: its lines of visible characters at the font size, no
	/// wider than the widget unless the label resizes freely.</summary>
	public Vector2 printedSize
	{
		get
		{
			string[] lines = StripSymbols(mText).Split('\n');
			int longest = 0;
			foreach (string l in lines) if (l.Length > longest) longest = l.Length;
			// Every visible character counts as fontSize wide, and lines wrap by length alone;
			// NGUI measures the text with the font's glyphs. For example, 6 characters at size 10
			// in a clamped label 40 wide give w 60, which is over 40, so the text takes 2 lines
			// and the height is 20 plus spacingY.
			float w = longest * fontSize;
			int count = lines.Length;
			if (overflowMethod != Overflow.ResizeFreely && w > width && width > 0)
			{
				count = 0;
				foreach (string l in lines) count += Mathf.Max(1, Mathf.CeilToInt(l.Length * fontSize / (float)width));
				w = width;
			}
			return new Vector2(w, count * fontSize + (count - 1) * spacingY);
		}
	}

	/// <summary>The game's NGUI build: text laid out in lines of at most count characters.</summary>
	public string SetLabFormat(int count, string value)
	{
		if (string.IsNullOrEmpty(value) || count <= 0 || value.Length <= count) return value;
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < value.Length; i += count)
		{
			if (i > 0) sb.Append('\n');
			sb.Append(value, i, System.Math.Min(count, value.Length - i));
		}
		return sb.ToString();
	}

	/// <summary>The URL under a point. Without a layout the label's first [url=...] link stands for
	/// every point on it.</summary>
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		Match m = Regex.Match(mText, @"\[url=([^\]]*)\]");
		return m.Success ? m.Groups[1].Value : null;
	}

	static string StripSymbols(string s)
	{
		return Regex.Replace(s ?? "", @"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|[bius]|/[bius]|sub|/sub|sup|/sup|url=[^\]]*|/url|c|/c)\]", "");
	}
}

public class UISpriteData
{
	public string name = "Sprite";
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	internal UISpriteData GetSprite(string name)
	{
		foreach (UISpriteData s in mSprites) if (s.name == name) return s;
		return null;
	}
}

public class UIFont : MonoBehaviour
{
}

public class UISprite : UIWidget
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;
	[SerializeField] float mFillAmount = 1f;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = System.Math.Clamp(value, 0f, 1f); } }

	public UISpriteData GetAtlasSprite() { return mAtlas == null ? null : mAtlas.GetSprite(mSpriteName); }

	public override void MakePixelPerfect()
	{
		UISpriteData sp = GetAtlasSprite();
		if (sp != null) SetDimensions(sp.width, sp.height);
	}
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	[SerializeField] Shader mShader;

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
	public Shader shader { get { return mShader; } set { mShader = value; } }
}

public class UIPanel : MonoBehaviour
{
	public int startingRenderQueue = 3000;
	[SerializeField] Vector2 mClipOffset;
	[SerializeField] Vector4 mClipRange;

	public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
	public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }
}

public class UIAnchor : MonoBehaviour
{
}

public static class NGUIMath
{
	/// <summary>Bounds, in relativeTo's space, of the widgets under relativeTo (each a rectangle of
	/// its size around its position).</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo)
	{
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		foreach (UIWidget w in relativeTo.GetComponentsInChildren<UIWidget>())
		{
			Vector3 p = Vector3.zero;
			// Only local positions are added up, so the parents' rotation and scale are ignored;
			// NGUI transforms each widget's corners through the full transform matrices.
			for (Transform t = w.transform; t != relativeTo && t != null; t = t.parent) p += t.localPosition;
			Vector4 d = w.drawingDimensions;
			Vector3 lo = p + new Vector3(d.x, d.y, 0f), hi = p + new Vector3(d.z, d.w, 0f);
			if (any)
			{
				lo = new Vector3(System.Math.Min(min.x, lo.x), System.Math.Min(min.y, lo.y), 0f);
				hi = new Vector3(System.Math.Max(max.x, hi.x), System.Math.Max(max.y, hi.y), 0f);
			}
			min = lo;
			max = hi;
			any = true;
		}
		return new Bounds((min + max) * 0.5f, max - min);
	}
}
