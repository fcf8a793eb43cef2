/*
 * Returns its GameObject to Pool when OnTweenFinish is called.
 */
using UnityEngine;

public class TweenAniController : MonoBehaviour
{
	public TweenAniController() {}

	public void OnTweenFinish()
	{
		Pool.Recycle(this.gameObject, false);
	}

}
