/*
 * Skill icon button: SetInfo shows a row's skill sprite, black when gray, or a blank sprite for
 * null.
 */
using UnityEngine;
using Config;

public class NewRideSkillBt : MonoBehaviour
{
	public UISprite nSkilSpr;
	DataMountSkill mDataMountSkill;
	public GameObject nTips;

	public void SetInfo(DataMountSkill mst = null, bool isGray = false)
	{
		mDataMountSkill = mst;
		if (mst != null)
		{
			nSkilSpr.spriteName = mst.skillRes;
		}
		else
		{
			nSkilSpr.spriteName = "xxxxx";
		}
		if (isGray)
		{
			nSkilSpr.color = Color.black;
		}
		else
		{
			nSkilSpr.color = Color.white;
		}
	}

	void OnClick()
	{
		if (mDataMountSkill != null)
		{
			// Clicking a filled button shows its description, with ~n turned into line breaks.
			TextTip.show("[00ff00]详细信息[-]\n" + mDataMountSkill.skillDes.Replace("~n", "\n"), nTips.transform, nTips.transform.position, true);
		}
	}

	public void Clear()
	{
	}
}
