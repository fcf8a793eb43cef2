/*
 * Accordion of SortSubBT entries cloned from a template into a UITable. Clicks and ClickSubBT both
 * go through HideTween, which plays the tween of the previously opened entry and records the new
 * one. Entries are found by casting their event object to int, so the data passed in must be a
 * boxed int.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIScrollToggle : MonoBehaviour {

	public UITable nTables;
	public SortSubBT nSortSub;

	private List<SortSubBT> nSortSubList  = new List<SortSubBT>();

	public SortSubBT getSubBt(int id)
	{
		for (int i = 0; i < this.nSortSubList.Count; i++) 
		{
			if((int)nSortSubList[i].mEventObject==id)
			{
				return nSortSubList[i];
			}
		}

		return null;
	}

	public void ClickSubBT(int id)
	{
		for (int i = 0; i < this.nSortSubList.Count; i++) 
		{
			if((int)nSortSubList[i].mEventObject == id)
			{
				// Selecting through the UIToggle fires only the toggle's own handlers, not the click
				// listener, so HideTween is called here as a tap would call it.
				nSortSubList[i].nBt.gameObject.GetComponent<UIToggle>().value = true;
				HideTween (i);
				break;
			}
		}
	}

	public SortSubBT CreateSortSubBT(string name,object data,System.Action<object> clickEvent)
	{
		GameObject tObj = (GameObject)GameObject.Instantiate( this.nSortSub.gameObject);
		tObj.transform.parent = nSortSub.gameObject.transform.parent;
		tObj.transform.localPosition = this.nSortSub.gameObject.transform.localPosition;
		tObj.transform.localScale = this.nSortSub.gameObject.transform.localScale;
		tObj.SetActive (true);
		 SortSubBT tbt = tObj.GetComponent<SortSubBT> ();

		tbt.SetInfo (name,data, clickEvent);

	   nSortSubList.Add (tbt);

		return tbt;
	
	}

	/// <summary>
	/// Click listeners are attached only to entries created before Start.
	/// </summary>
	void Start()
	{
	   
		nTables.Reposition ();

		for (int i = 0; i < nSortSubList.Count; i++) 
		{

			#region
			Pool.GetComponent<UIEventListener>(nSortSubList[i].nBt).onClick += delegate(GameObject go) {
				OnClickbtnSort(go);
			};
			#endregion
		}

		lastopen = -1;
	}

	int lastopen = -1;
	int dirtytype = -1;
	/// <summary>
	/// dirtytype keeps the previous lastopen. For example, select 1, then 1 again, then 0. The
	/// second call plays nothing and sets dirtytype to 1. The third call also plays nothing,
	/// because dirtytype equals lastopen.
	/// </summary>
	void HideTween(int type)
	{
		if (lastopen >= 0 && lastopen < nSortSubList.Count && dirtytype != lastopen ) {

			if(lastopen!=type )
			{
				nSortSubList[lastopen].nPlayTwen.Play(true);
			}
	
		}
		dirtytype = lastopen;
		for (int i = 0; i < nSortSubList.Count; i++) 
		{

			if(i == type )
			{
				lastopen = type;
				break;
			}
		}
	}
	
	int getFindIndex(GameObject go)
	{
		for (int i = 0; i < nSortSubList.Count; i++) 
		{
			if(nSortSubList[i].nBt.gameObject == go)
			{
				return i;
			}
		}

		// An unmatched object yields index 0, the first entry.
		return 0;
	}


	void OnClickbtnSort(GameObject go)
	{
		int index = getFindIndex (go);

		if (index >= 0 && index <nSortSubList.Count ) {
	
			HideTween (index);

		}
	}
}
