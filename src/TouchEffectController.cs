/*
 * Returns its GameObject to Pool when OnTouchEffectFinish is called.
 */
using UnityEngine;

public class TouchEffectController : MonoBehaviour
{
	public TouchEffectController() {}
	public void OnTouchEffectFinish()
	{
		Pool.Recycle(this.gameObject, false);
	}

}
