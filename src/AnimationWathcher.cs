using UnityEngine;

/// <summary>
/// Marks an effect object whose animation is watched; the skill stages remove it when they take
/// over the effect's lifetime themselves.
/// </summary>
public class AnimationWathcher : MonoBehaviour
{
}
