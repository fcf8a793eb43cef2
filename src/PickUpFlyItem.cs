/*
 * Returns the flying pickup item to the pool when its tween finishes.
 */
using UnityEngine;

public class PickUpFlyItem : MonoBehaviour {
    public UILabel txtInfo;
    public void OnTweenFinish()
    {
         Pool.Recycle(gameObject);
    }
}
