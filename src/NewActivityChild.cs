/*
 * Base for activity tabs: enabling a tab rebuilds its contents.
 */
using UnityEngine;

public abstract class NewActivityChild : UIViewBase
{
	protected abstract void OnUpdatePanel ();

	public void UpdatePanel ()
	{
		OnUpdatePanel ();
	}

	void OnEnable ()
	{
		UpdatePanel ();
	}
}
