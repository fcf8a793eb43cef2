// Stand-in for the 2D Toolkit plug-in (tk2d): sprites, sprite collections and sprite animations
// as plain holders of their values (sprite, colour, order, clip, frame); nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionSize
{
	public static tk2dSpriteCollectionSize ForTk2dCamera() { return new tk2dSpriteCollectionSize(); }
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public List<string> spriteNames = new List<string>();

	/// <summary>A collection from a TexturePacker text: one sprite per "filename" entry.</summary>
	public static tk2dSpriteCollectionData CreateFromTexturePacker(tk2dSpriteCollectionSize size, string texturePackerFileContents, Texture texture)
	{
		GameObject go = new GameObject("SpriteCollection");
		tk2dSpriteCollectionData data = go.AddComponent<tk2dSpriteCollectionData>();
		if (texturePackerFileContents != null)
			foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(texturePackerFileContents, "\"filename\"\\s*:\\s*\"([^\"]*)\""))
				data.spriteNames.Add(m.Groups[1].Value);
		return data;
	}

	public int GetSpriteIdByName(string name) { return spriteNames.IndexOf(name); }
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId;
	public Color color = Color.white;
	public int SortingOrder;

	public void SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
	{
		Collection = newCollection;
		SetSprite(spriteName);
	}

	public bool SetSprite(string spriteName)
	{
		int id = Collection == null ? -1 : Collection.GetSpriteIdByName(spriteName);
		if (id >= 0) spriteId = id;
		return id >= 0;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, LoopSection, Once, PingPong, RandomFrame, RandomLoop, Single }

	public string name = "";
	public float fps = 30f;
	public WrapMode wrapMode = WrapMode.Loop;
	public int frameCount = 1;
}

public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		foreach (tk2dSpriteAnimationClip c in clips) if (c.name == name) return c;
		return null;
	}

	public int GetClipIdByName(string name)
	{
		for (int i = 0; i < clips.Length; ++i) if (clips[i].name == name) return i;
		return -1;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	public int DefaultClipId;
	tk2dSpriteAnimationClip currentClip;
	int currentFrame;

	public tk2dSpriteAnimationClip DefaultClip
	{
		get { return Library != null && DefaultClipId >= 0 && DefaultClipId < Library.clips.Length ? Library.clips[DefaultClipId] : null; }
	}

	public tk2dSpriteAnimationClip CurrentClip { get { return currentClip; } }
	public int CurrentFrame { get { return currentFrame; } }

	public tk2dSpriteAnimationClip GetClipByName(string name) { return Library == null ? null : Library.GetClipByName(name); }
	public int GetClipIdByName(string name) { return Library == null ? -1 : Library.GetClipIdByName(name); }

	public void Play() { Play(currentClip ?? DefaultClip); }
	public void Play(string name) { Play(GetClipByName(name)); }
	public void Play(tk2dSpriteAnimationClip clip) { PlayFromFrame(clip, 0); }
	public void PlayFromFrame(int frame) { PlayFromFrame(currentClip ?? DefaultClip, frame); }
	public void PlayFromFrame(string name, int frame) { PlayFromFrame(GetClipByName(name), frame); }

	public void PlayFromFrame(tk2dSpriteAnimationClip clip, int frame)
	{
		currentClip = clip;
		currentFrame = frame;
	}

	public void SetFrame(int frame) { currentFrame = frame; }
}
