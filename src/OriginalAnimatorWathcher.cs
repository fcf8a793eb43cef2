using UnityEngine;
/// <summary>
/// 动作回收器
/// </summary>
public class OriginalAnimatorWathcher:MonoBehaviour {
    // Use this for initialization
    void Start() {
     
    }

    /// <summary>
    /// 回收自身
    /// </summary>
    public void DestoryAnimaton()
    {
        // Hands this object back to the pool rather than destroying it.
        Pool.Recycle(this.gameObject, false);
        return;
    }
	
}
