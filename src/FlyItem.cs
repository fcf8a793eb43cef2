/*
 * Places a pooled sprite on one object and aims its position tween at another. The object goes
 * back to the Pool whenever it is disabled.
 */
using UnityEngine;

public class FlyItem : UIViewBase {
	
	public TweenPosition nTp;
	public UISprite nSpr;

	public void SetInfo(GameObject FromObj, GameObject toObj,string name,GameObject parent = null,bool isPlay = true)
	{


		// localScale is saved before reparenting and restored afterwards.
		Vector3 locScale = this.gameObject.transform.localScale;
		if(parent == null)
		{
			gameObject.transform.parent = FromObj.transform.parent;
		}
		else{
			gameObject.transform.parent = parent.transform;
		}
		gameObject.transform.localScale = locScale;
		gameObject.transform.position = FromObj.gameObject.transform.position;
		nTp.from = gameObject.transform.localPosition;
		// The target's world position is converted into the new parent's local space, so it
		// matches nTp.from, which is taken from localPosition.
		nTp.to = gameObject.transform.parent.InverseTransformPoint(toObj.gameObject.transform.position);
		
		nSpr.spriteName = name;
		
		this.gameObject.SetActive(isPlay);
	}
	
	public void DesMySelf()
	{
		Pool.Recycle(gameObject, false);
	}
	
	void OnDisable()
	{
		DesMySelf();
	}
}
