/*
 * Base view component holding one untyped data object and an object type, with an update hook that
 * does nothing unless overridden.
 */
using UnityEngine;

public class UIViewBase : MonoBehaviour 
{
	private object  mObje;
	public UIManager.ObjectType nType = UIManager.ObjectType.OT_NONE;
	public void SetDataEx(object obj)
	{
		mObje = obj;
	}
	public object getDataEx()
	{
		return mObje;
	}
	public virtual void BaseUpdateData(object da) 
	{

	}
}
