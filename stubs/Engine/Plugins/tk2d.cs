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
	[SerializeField] List<string> spriteNames = new List<string>();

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

	internal int GetSpriteIdByName(string name) { return spriteNames.IndexOf(name); }
}

public class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] tk2dSpriteCollectionData collection;
	[SerializeField] int spriteId;
	public Color color = Color.white;
	public int SortingOrder;

	public void SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
	{
		collection = newCollection;
		int id = collection == null ? -1 : collection.GetSpriteIdByName(spriteName);
		if (id >= 0) spriteId = id;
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
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
}

public class tk2dSpriteAnimationFrame
{
}

public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
	[System.NonSerialized] Dictionary<string, tk2dSpriteAnimationClip> blankClips = new Dictionary<string, tk2dSpriteAnimationClip>();

	/// <summary>A library whose art is missing (a blank placeholder, no clips of its own) has a blank
	/// one-frame clip under each name asked for, as the art's library has a clip per direction and action.</summary>
	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		foreach (tk2dSpriteAnimationClip c in clips) if (c.name == name) return c;
		if (clips.Length > 0) return null;
		tk2dSpriteAnimationClip blank;
		if (!blankClips.TryGetValue(name, out blank))
			blankClips[name] = blank = new tk2dSpriteAnimationClip { name = name, frames = new[] { new tk2dSpriteAnimationFrame() } };
		return blank;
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
	[System.NonSerialized] tk2dSpriteAnimationClip currentClip;
	[System.NonSerialized] int currentFrame;
	[System.NonSerialized] float clipTime;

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

	void PlayFromFrame(tk2dSpriteAnimationClip clip, int frame)
	{
		currentClip = clip;
		SetFrame(frame);
	}

	public void SetFrame(int frame)
	{
		currentFrame = frame;
		clipTime = currentClip == null || currentClip.fps <= 0f ? 0f : frame / currentClip.fps;
	}

	/// <summary>Moves through the clip's frames at its fps: a looping clip wraps round, any other
	/// stops on its last frame.</summary>
	void Update()
	{
		if (currentClip == null || currentClip.frames.Length == 0) return;
		clipTime += Time.deltaTime;
		int n = currentClip.frames.Length, f = (int)(clipTime * currentClip.fps);
		bool loop = currentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop || currentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.LoopSection || currentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.RandomLoop;
		currentFrame = loop ? f % n : Mathf.Min(f, n - 1);
	}
}
