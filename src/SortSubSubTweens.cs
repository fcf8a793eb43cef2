/*
 * Sub-entry that shows one text on two labels and, on click, passes its stored data to the
 * callback from setInfo; it does nothing if no callback was given.
 */
using UnityEngine;



public class SortSubSubTweens : MonoBehaviour {

	public UILabel nLab;
	public UILabel nLabEx;
	
	 private System.Action<object> nBtEvent;
	private object  mEventObject;
	public void ClickBT()
	{
		if (nBtEvent != null) {
			nBtEvent (mEventObject);
		}
	}

	public void setInfo(string lab,object even,System.Action<object> atc=null )
	{
		mEventObject = even;
		this.nBtEvent = atc;
		nLab.text = lab;
		nLabEx.text = lab;
	}
}
