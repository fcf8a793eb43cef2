/*
 * One slot of a horizontal carousel: SetInfo places it a fixed step from a start point shared by
 * all slots and shrinks it with distance from the centre. ChangePos tweens it one step left and
 * wraps the leftmost slot to the far right.
 */
using System;
using UnityEngine;

public class NewRideSkillShow : MonoBehaviour
{
	/// <summary>
	/// 显示的技能
	/// </summary>
	public UISprite nSkillSpr;
	/// <summary>
	/// 可以播放的事件
	/// </summary>
	public TweenPosition nPos;
	public TweenScale nScale;
	/// <summary>
	/// 现时所在的位置
	/// </summary>
	int mPosId;
	int mCount;
	/// <summary>
	/// 起始的位置
	/// </summary>
	static Vector3 mStarPos;
	/// <summary>
	/// x的间距
	/// </summary>
	float mX = 150f;
	/// <summary>
	/// 大小切换的比例
	/// </summary>
	float mS = 0.25f;
	/// <summary>
	/// 透明的比例
	/// </summary>
	float mA = 0.12f;

	Config.DataMountSkill mDataMountSkill;

	/// <summary>
	/// 清除图片，第一个以后的位置进行清除
	/// </summary>
	public void Clear()
	{
		nSkillSpr.spriteName = "xxxx";
	}

	/// <summary>
	/// 设置位置,以中心为坐标
	/// </summary>
	/// <param name="posId"></param>所在的位置
	/// <param name="num"></param>总共的数
	public void SetInfo(int posId, int num, Config.DataMountSkill dms)
	{
		// With 7 slots num/2 is 3, so positions 4 to 6 are drawn black.
		if (posId > num / 2)
		{
			nSkillSpr.color = Color.black;
		}
		else
		{
			nSkillSpr.color = Color.white;
		}
		mDataMountSkill = dms;
		mCount = num;
		mPosId = posId;

		if (posId == 0)
		{
			mStarPos = gameObject.transform.localPosition;
		}
		//开始位置
		Vector3 pos = mStarPos + new Vector3(mX * mPosId, 0, 0);
		gameObject.transform.localPosition = pos;
		// Distance from centre: for 7 slots, (7+1)/2 - posId - 1 gives 3 at position 0, 0 at
		// position 3 and 3 at position 6, so the scale runs 0.25, 1, 0.25.
		int index = Math.Abs((mCount + 1) / 2 - mPosId - 1);
		//动画大小
		Vector3 v3 = new Vector3(1 - mS * index , 1 - mS * index, 1f);
		nScale.gameObject.transform.localScale = v3;

		if (dms != null)
		{
			nSkillSpr.spriteName = dms.pannelResId;
		}
		else
		{
			nSkillSpr.spriteName = "xxxxxx";
		}
	}

	/// <summary>
	/// 改变位置
	/// </summary>
	public void ChangePos()
	{
		--mPosId;
		bool isGo = true;
		if (mPosId < 0)
		{
			mPosId = mCount - 1;
			isGo = false;
		}
		//开始位置
		Vector3 pos = mStarPos + new Vector3(mX * mPosId, 0, 0);
		nPos.from = nPos.gameObject.transform.localPosition;
		nPos.to = pos;
		int index = Math.Abs((mCount + 1) / 2 - mPosId - 1);
		//播放动画大小
		Vector3 v3 = new Vector3(1 - mS * index , 1 - mS * index, 1f);
		nScale.from = nScale.gameObject.transform.localScale;
		nScale.to = v3;

		// A wrapped slot jumps straight to the far end, since each tween starts where it ends.
		if (!isGo)
		{
			nPos.from = nPos.to;
			nScale.from = nScale.to;
		}

		nPos.ResetToBeginning();
		nScale.ResetToBeginning();
		nPos.PlayForward();
		nScale.PlayForward();
	}
}
