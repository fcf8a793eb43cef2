/*
 * Shows tip messages by cycling through five entries of econtentlist in a scroll view.
 * InsertMessage activates the view, and PlayTips nudges it 44 units on y, plays the next entry's
 * tween and writes the message into it. TipsFinish counts down and hides the view when the count
 * reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndlessTips : MonoBehaviour {

	public UIScrollView scrollview;
	public UIWrapContent wrapcontent;
	int count=0;
	int totalcount=0;
	public List<EndlessContent> econtentlist = new List<EndlessContent>();
	
	// Use this for initialization
	void Start () {
		
	}

	void Dosomething()
	{
		Vector3 aaa = new Vector3(0,44,0);
		scrollview.MoveRelative(aaa);
	}

	public void InsertMessage(string message)
	{
		scrollview.gameObject.SetActive(true);
		PlayTips(message);
	}

	void PlayTips(string message)
	{
		Dosomething();
		// econtentlist must hold at least five entries, because count runs from 0 to 4.
		econtentlist[count].twcontent.Play(true);
		econtentlist[count].txtContent.text = message;
		count++;
		if(totalcount<5)
		{
			totalcount++;
		}
		// count wraps from 4 back to 0, so the sixth message reuses the first entry, while
		// totalcount stays capped at 5.
		if(count==5)
		{
			count=0;
		}
	}

	public void TipsFinish()
	{
		totalcount --;
		if(totalcount == 0 )
		{
			scrollview.gameObject.SetActive(false);
		}
	}
}
