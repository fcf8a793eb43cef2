// Stand-in for the iTween plug-in's GameObject extensions (iTweenExtensions: Init, MoveTo, RotateTo,
// ScaleTo with time and delay) and the iTween component they add. As with the NGUI tweens, a tween
// jumps to its end on its next Update (world position, world rotation, local scale) and removes itself.
using UnityEngine;

public class iTween : MonoBehaviour
{
	internal enum Kind { Move, Rotate, Scale }

	[System.NonSerialized] internal Kind kind;
	[System.NonSerialized] internal Vector3 target;

	void Update()
	{
		if (kind == Kind.Move) transform.position = target;
		else if (kind == Kind.Rotate) transform.eulerAngles = target;
		else transform.localScale = target;
		Destroy(this);
	}

	internal static void Add(GameObject go, Kind kind, Vector3 target)
	{
		iTween t = go.AddComponent<iTween>();
		t.kind = kind;
		t.target = target;
	}
}

public static class iTweenExtensions
{
	/// <summary>Readies an object for tweens; the stand-in's tweens need no warm-up.</summary>
	public static void Init(this GameObject target) { }

	public static void MoveTo(this GameObject go, Vector3 position, float time, float delay) { iTween.Add(go, iTween.Kind.Move, position); }
	public static void RotateTo(this GameObject go, Vector3 rotation, float time, float delay) { iTween.Add(go, iTween.Kind.Rotate, rotation); }
	public static void ScaleTo(this GameObject go, Vector3 scale, float time, float delay) { iTween.Add(go, iTween.Kind.Scale, scale); }
}
