/*
 * A pooled tip popup: PlayTips runs its tween, and the finish callbacks return the GameObject to
 * the pool.
 */
using UnityEngine;

public class TipsView : MonoBehaviour
{
    /// <summary>
    /// The one live centre label; it is cleared when that label finishes so another can be shown.
    /// </summary>
    public static GameObject centerLabelInstance;
    public UIPanel TipsPanel;
    public UILabel txtTips;
    public UIPlayTween playTween;

    public void onTipsFinished()
    {
        Pool.Recycle(base.gameObject, false);
    }

    public void onCenterLabelFinished()
    {
        TipsView.centerLabelInstance = null;
        Pool.Recycle(base.gameObject, false);
    }

    public void PlayTips()
    {
        this.playTween.Play(true);
    }
}
