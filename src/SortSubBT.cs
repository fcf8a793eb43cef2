/*
 * A category button that stores one data object and a click callback, gets its own tween group,
 * and clones the sub-button template under its scaled container on each AddSubBt. Sub-buttons
 * report clicks through ClickBt, so the same callback receives their data.
 */
using UnityEngine;
using System.Collections.Generic;

public class SortSubBT : MonoBehaviour {

	public UIButton nBt;
	public UIPlayTween nPlayTwen;
	public TweenScale nTweenScale;
	public SortSubSubTweens  nSubBt;
	private System.Action<object> btnEvent;
	public object mEventObject;
	public UILabel nTitleName;
	public UILabel nTitleEx;


	private List<SortSubSubTweens> nSubBTList = new List<SortSubSubTweens>();

	/// <summary>
	/// Shared by all instances and advanced by each SetInfo, so each button's play and scale tweens
	/// share a group no other button uses.
	/// </summary>
	private static int tempIndex = 50; 

	public void ClickMySelf()
	{
		ClickBt (mEventObject);
	}

	public void ClickBt(object eventObject)
	{
		if (btnEvent != null) {
			btnEvent(eventObject);
		}
	}

	public void SetInfo(string name,object data,System.Action<object> clickEvent)
	{

		btnEvent = clickEvent;
		nPlayTwen.tweenGroup = tempIndex;
		nTweenScale.tweenGroup = tempIndex++;
		this.mEventObject = data;

		nTitleName.text = name;
		nTitleEx.text = name;
	}

	private int mSunCount = -1;
	public void AddSubBt(string keyName,object data)
	{

		GameObject tObj = (GameObject)GameObject.Instantiate (this.nSubBt.gameObject);
		 tObj.transform.parent = nTweenScale.gameObject.transform;
		// mSunCount starts at -1 and is read before it increments: the first sub-button sits 55
		// above the template, the second level with it, and the third 55 below.
		tObj.transform.localPosition = this.nSubBt.gameObject.transform.localPosition+new Vector3(0,-(mSunCount++*55),0);
		tObj.transform.localScale = this.nSubBt.gameObject.transform.localScale;
		tObj.SetActive (true);

		 SortSubSubTweens tbt = tObj.GetComponent<SortSubSubTweens> ();

		tbt.setInfo (keyName,data, this.ClickBt);

		nSubBTList.Add (tbt);
	}


}
