/*
 * Floating value text: SetData sets the label and plays the tween, and OnTweenFinish destroys the
 * GameObject rather than returning it to a pool.
 */
using System;
using UnityEngine;

public class ValueTips : MonoBehaviour
{
    public UILabel text;

    public UIPlayTween tween;

    public ValueTips()
    {
    }

    public void OnTweenFinish()
    {
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public void SetData(string msg)
    {
        this.text.text = msg;
        this.tween.Play(true);
    }
}
