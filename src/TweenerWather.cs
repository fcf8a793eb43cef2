using UnityEngine;


/// <summary>
/// 动画监听器
/// </summary>
public class TweenerWather : MonoBehaviour
{

    TweenPosition tween;

    void Start()
    {
    }

    /// <summary>
    /// 动画完成回调
    /// </summary>
    public void onTweenFinished()
    {
        // Destroys the whole object, not just this component.
        Destroy(gameObject);
    }
}
