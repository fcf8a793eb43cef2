/*
 * Mount skill upgrade panel: it reads the skill response from MountManager and walks the mount
 * skill table to find the current level, the next row, the summed stats and the unlocked active
 * skills. From these it draws a seven-slot level carousel and seven skill buttons. UpdateData
 * either redraws at once or queues responses, which the endless PlayFun coroutine replays one by
 * one with a slide, a flying skill icon and effect switches, faster when more are waiting. ClickUp
 * sends the upgrade request only when Init found enough bound coin, and it tracks the daily
 * attempt limit.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Config;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;

public class NewRideSkill : UIViewBase
{
	public UILabel nLifeLab;
	public UILabel nProLab;
	public NewRideSkillBt nTempRideBt;//技能按钮
	public UILabel nZhanLiLab;
	public UILabel nItemNumLab;
	public NewRideSkillShow nTempRideSkillShow;

	public UILabel nLv;
	public UILabel nSkillName;
	public UILabel nSkillPro;

	/// <summary>
	/// Absolute level worked out by Init (level plus earlier stages times getNumCount);
	/// CreateShowSkill centres the carousel on it.
	/// </summary>
	private int mCurCount;

	/// <summary>
	/// Table row one level above the current one, or null at max level; ChangeShow reads it before
	/// Init replaces it.
	/// </summary>
	private DataMountSkill mNextDMS;

	public UISprite nItemSpr;

	void OnEnable()
	{
		nProLab.spacingY = 14;
		StartCoroutine(PlayFun());
		UpdateData(false);
		SetEffect(1);
	}

	public void ChangeShow()
	{
		// Steps every carousel slot one position left; the slot at position 0 wraps to the far
		// end.
		for (int i = 0; i < mRideSkillShow.Count; ++i)
		{
			if (mRideSkillShow[i])
			{
				mRideSkillShow[i].ChangePos();
			}
		}
		if (mNextDMS != null)
		{
			// This runs before Init of the new response, so mNextDMS is still the row just
			// reached. index counts the keys ahead of its skill in mMountSkillType, the order
			// CreateSkillBt gives out buttons in; a skill not yet listed leaves index equal to the
			// key count, the next free button.
			int index = 0;
			if (mNextDMS.activeSkill.Count > 0 
				&& mNextDMS.activeSkill[0].skillId != "" 
				&& mNextDMS.activeSkill[0].skillId != "0")
			{
				foreach(KeyValuePair<string , DataMountSkill> kvp in mMountSkillType)
				{
					if (kvp.Key == mNextDMS.activeSkill[0].skillId)
					{
						break;
					}
					++index;
				}
				// Clamped to the last button, so with seven buttons an index of 9 becomes 6.
				if (index >= mRideBtList.Count)
				{
					index = mRideBtList.Count - 1;
				}
				FlyItem f = ManagerTemplate<UIManager>.instance.createFlyItem();
				f.nSpr.atlas = nTempRideSkillShow.nSkillSpr.atlas;
				// Slot 3 is the centre of the seven-slot carousel, so the icon flies from there to
				// the skill's button.
				f.SetInfo(mRideSkillShow[3].gameObject, mRideBtList[index].gameObject, mNextDMS.pannelResId, FlyItemPos, true);
			}
		}
	}

	public GameObject[] nEffectList = new GameObject[2];

	/// <summary>
	/// Activates only the effect at index type; any other value, such as the 100 used by PlayFun,
	/// hides both.
	/// </summary>
	private void SetEffect(int type)
	{
		for (int i = 0; i < nEffectList.Length; ++i)
		{
			nEffectList[i].SetActive(type == i);
		}
	}

	/// <summary>
	/// Chinese numerals zero to twelve, indexed by stage in Init's level label, so a stage outside
	/// 0 to 12 is out of range.
	/// </summary>
	string[] Buf = new string[]{"零","一","二","三","四","五","六","七","八","九","十","十一","十二"};
	public void ClickUp()
	{
		// curType is 2 only after Init priced the next level and found the bound coin enough;
		// otherwise the tip is shown instead.
		if (curType != 0)
		{
			Facade.Instance.SendNotification(NewRideCommand.NAME, curType, "MOUNT_SKILL_UP");

			int timesLimit = mNextDMS.timesLimit[0].times;
			int vip = PlayerManager.me.vip;
			// VIP levels above 20 count as 0, so only the base limit applies; VIP 1 to 20 adds
			// timesLimit[vip] to timesLimit[0].
			if (vip > 20)
			{
				vip = 0;
			}
			if (vip > 0)
			{
				timesLimit += mNextDMS.timesLimit[vip].times;
			}
			// For example, base 5 plus a VIP bonus of 2 gives 7; with 6 uses recorded, 1 remains
			// and this click spends it, so the button is disabled without waiting for the next
			// redraw.
			if (timesLimit - ManagerTemplate<MountManager>.instance.nQMSR.times <= 1)
			{
				nClickUp.isEnabled = false;
			}
		}
		else
		{
			TipsManager.ShowTip("你的绑定金币不足,无法升级");
		}
	}
	public GameObject FlyItemPos;
	/// <summary>
	/// 0 when the upgrade can't be paid for, 2 when bound coin covers it; sent along with the
	/// upgrade notification.
	/// </summary>
	byte curType;
	public void AnimOver()
	{
		UpdateData(false);
	}

	public GameObject nFullObject;
	public GameObject nDec;
	/// <summary>
	/// Last response drawn by Init; PlayFun drops queued responses with the same level and stage.
	/// </summary>
	QueryMountSkillResp mCurQmsr = null;
	/// <summary>
	/// Stats summed over all rows up to the current level, keyed by stat name.
	/// </summary>
	Dictionary<string , MountSkillShowData> mDecPro = new Dictionary<string, MountSkillShowData>();
	/// <summary>
	/// Stats of the next level's row, shown as the green gain.
	/// </summary>
	Dictionary<string , MountSkillShowData> mDecProNext = new Dictionary<string, MountSkillShowData>();
	List<NewRideSkillBt> mRideBtList = new List<NewRideSkillBt>();
	List<NewRideSkillShow> mRideSkillShow = new List<NewRideSkillShow>();
	Dictionary<int , DataMountSkill> mDataMountSkillList = new Dictionary<int, DataMountSkill>();//包括前后的数据
	Dictionary<string, DataMountSkill> mMountSkillType = new Dictionary<string, DataMountSkill>();//实际显示
	Dictionary<string, DataMountSkill> mAllSkillType = new Dictionary<string, DataMountSkill>();//总共技能
	public UIButton nClickUp;
	/// <summary>
	/// Responses queued by UpdateData(true) for PlayFun to replay in order.
	/// </summary>
	List<QueryMountSkillResp> mQueryMountSkillResps = new List<QueryMountSkillResp>();

	/// <summary>
	/// Returns 1 divided by the queue length, or 1 when empty; four queued responses give 0.25,
	/// which scales every replay wait.
	/// </summary>
	float TimeCell()
	{
		float t = 1f;
		if (mQueryMountSkillResps.Count > 0)
		{
			t = 1f / mQueryMountSkillResps.Count;
		}
		return t;
	}

	IEnumerator PlayFun()
	{
		// Never ends; each pass yields a frame, so the coroutine idles while the queue is empty.
		while (true)
		{
			//动画速度加快
			float _time = TimeCell();
			while(mQueryMountSkillResps.Count > 0)
			{
				// _time only falls while draining, so responses that arrive mid-replay speed up
				// the rest but never slow it.
				if (_time > TimeCell())
				{
					_time = TimeCell();
				}
				Debug.Log("time=" + _time);
				QueryMountSkillResp qmsr = mQueryMountSkillResps[0];
				mQueryMountSkillResps.RemoveAt(0);
				bool isContinue = true;
				// A response at the same level and stage as the one already drawn is dropped
				// without animation.
				if (mCurQmsr != null && mCurQmsr.lv == qmsr.lv && mCurQmsr.stage == qmsr.stage)
				{
					isContinue = false;
				}
				if (isContinue)
				{
					SetEffect(0);
					// With _time at 1 the slide starts after 1 second and the redraw follows 0.4
					// seconds later.
					yield return new WaitForSeconds(1f * _time);
					ChangeShow();
					yield return new WaitForSeconds(0.4f * _time);
					Init(qmsr);
					CreateSkillBt();
					CreateShowSkill();
					// Effect 1 comes back only after the last queued response; between responses
					// both effects are hidden.
					if (mQueryMountSkillResps.Count == 0)
					{
						yield return new WaitForSeconds(0.5f);
						SetEffect(1);
					}
					else
					{
						SetEffect(100);
					}
				}
				yield return 0;
			}
			yield return 0;
		}
	}

	/// <summary>
	/// isGo true queues MountManager's current response for animated replay; false discards the
	/// queue and redraws straight from that response, doing nothing when there is none.
	/// </summary>
	public void UpdateData(bool isGo = true)
	{
		if (isGo)
		{
			mQueryMountSkillResps.Add(ManagerTemplate<MountManager>.instance.nQMSR);
		}
		else
		{
			mQueryMountSkillResps.Clear();
			if (ManagerTemplate<MountManager>.instance.nQMSR == null)
			{
				return;
			}
			Init();
			CreateSkillBt();
			CreateShowSkill();
		}
	}

	/// <summary>
	/// 创建几个位置
	/// </summary>
	void CreateShowSkill()
	{
		nTempRideSkillShow.gameObject.SetActive(false);

		for (int i = 0; i < mRideSkillShow.Count; ++i)
		{
			mRideSkillShow[i].Clear();
		}

		for (int i = 0; i < 7; ++i)
		{
			DataMountSkill dms = null;
			// Slot i shows the row stored under mCurCount + i - 2, so with mCurCount 10 the slots
			// hold levels 8 to 14; a level missing from mDataMountSkillList gives that slot a null
			// row.
			if (mDataMountSkillList.ContainsKey(mCurCount + i - 2))
			{
				dms = mDataMountSkillList[mCurCount + i - 2];
			}
			// Slots are cloned from the hidden template only while fewer than seven exist, then
			// reused on later redraws.
			if (i >= mRideSkillShow.Count)
			{
				Vector3 v3 = nTempRideSkillShow.gameObject.transform.localPosition;
				v3.x += i * 120;
				GameObject newObj = (GameObject)Instantiate(nTempRideSkillShow.gameObject);
				NewRideSkillShow rs = newObj.GetComponent<NewRideSkillShow>();
				newObj.transform.parent = nTempRideSkillShow.gameObject.transform.parent;
				newObj.transform.localScale = nTempRideSkillShow.gameObject.transform.localScale;
				newObj.transform.localPosition = v3;
				mRideSkillShow.Add(rs);
			}
			// Each slot goes back to the template position first, because slot 0's SetInfo records
			// that spot as the shared start point and all slots are then placed from it.
			mRideSkillShow[i].gameObject.transform.localPosition = nTempRideSkillShow.gameObject.transform.localPosition;
			mRideSkillShow[i].gameObject.SetActive(true);
			mRideSkillShow[i].SetInfo(i, 7, dms);
		}
	}

	/// <summary>
	/// 主动技能位置
	/// </summary>
	public void CreateSkillBt()
	{
		// Slot i shows the i-th unlocked skill; past those, the i-th entry of the full skill list
		// drawn gray; past both, an empty button. For example, 2 unlocked out of 5 gives two
		// normal, three gray and two empty buttons.
		nTempRideBt.gameObject.SetActive(false);

		for (int i = 0; i < mRideBtList.Count; ++i)
		{
			mRideBtList[i].Clear();
		}
		List<string> keyList = new List<string>(mAllSkillType.Keys);
		List<string> keylist2 = new List<string>(mMountSkillType.Keys);

		for (int i = 0; i < 7; ++i)
		{
			//如果需要就增加
			if (i >= mRideBtList.Count)
			{
				Vector3 v3 = nTempRideBt.gameObject.transform.localPosition;
				v3.x += i * 115;
				GameObject newObj = (GameObject)Instantiate(nTempRideBt.gameObject);
				NewRideSkillBt rb = newObj.GetComponent<NewRideSkillBt>();
				newObj.transform.parent = nTempRideBt.gameObject.transform.parent;
				newObj.transform.localScale = nTempRideBt.gameObject.transform.localScale;
				newObj.transform.localPosition = v3;
				mRideBtList.Add(rb);
			}
			mRideBtList[i].gameObject.SetActive(true);
			if (mMountSkillType.Count > i)
			{
				mRideBtList[i].SetInfo(mMountSkillType[keylist2[i]]);
			}
			else if (mAllSkillType.Count > i)
			{
				mRideBtList[i].SetInfo(mAllSkillType[keyList[i]], true);
			}
			else
			{
				mRideBtList[i].SetInfo();
			}
		}
	}

	/// <summary>
	/// Counts the table's leading rows with stage 1, stopping at the first other row, and adds one;
	/// Init uses this as levels per stage, so nine leading rows give 10.
	/// </summary>
	int getNumCount()
	{
		int count = 0;
		for (int i = 0; i < ManagerTemplate<MountManager>.instance.nMountSkillTbl.data.Count; ++i)
		{
			DataMountSkill d = ManagerTemplate<MountManager>.instance.nMountSkillTbl.data[i];
			if (d.stage == 1)
			{
				++count;
			}
			else
			{
				break;
			}
		}
		return count + 1;
	}

	void Init(QueryMountSkillResp q = null)
	{
		// A response passed in by PlayFun wins; otherwise MountManager's current one is used.
		// mNextDMS is cleared before the null check, so it stays null when there is no response.
		QueryMountSkillResp qmsr = ManagerTemplate<MountManager>.instance.nQMSR;
		mNextDMS = null;
		if (q != null)
		{
			qmsr = q;
		}
		if (qmsr == null)
		{
			return;
		}
		mCurQmsr = qmsr;
		nZhanLiLab.text = qmsr.power.ToString();
		int lv = qmsr.lv;
		int jie = qmsr.stage;
		mAllSkillType.Clear();
		mDataMountSkillList.Clear();
		nProLab.text = "";
		mDecProNext.Clear();
		nLv.text = Buf[jie] + "阶" + lv.ToString() + "级";
		nSkillName.text = "";
		nSkillPro.text = "";
		ClearDecPro();
		// For example, stage 2, level 3 with getNumCount 10 gives nowLv 13.
		int nowLv = lv + (jie - 1) * getNumCount();
		mCurCount = nowLv;
		int GLv = 0;
		int i, j, k;
		// GLv is the 1-based position among this career's rows; rows with career 0 are taken too
		// but keep the GLv of the last career row before them.
		for (i = 0; i < ManagerTemplate<MountManager>.instance.nMountSkillTbl.data.Count; ++i)
		{
			DataMountSkill d = ManagerTemplate<MountManager>.instance.nMountSkillTbl.data[i];
			if (d.career == PlayerManager.me.career)
			{
				++GLv;
			}

			// Keeps levels nowLv-3 to nowLv+4 of this career's rows, which covers the carousel's range
			// of nowLv-2 to nowLv+4.
			if ((d.career == PlayerManager.me.career || d.career == 0) && GLv >= nowLv - 3 && GLv <= nowLv + 4)
			{
				mDataMountSkillList[GLv] = d;
				if (GLv == nowLv + 1)
				{
					mNextDMS = d;
				}
			}

			if (d.career == PlayerManager.me.career || d.career == 0)
			{
				// Row nowLv+1 supplies the next-level stats and the skill name shown.
				if (nowLv + 1 == GLv)
				{
					for (j = 0; j < d.showAttr.Count; ++j)
					{
						mDecProNext[d.showAttr[j].dec] = d.showAttr[j];
					}
					nSkillName.text = d.name;
				}
			}

			if (d.career == PlayerManager.me.career || d.career == 0)
			{
				// The first accepted row for each active skill id is kept; an id of empty string
				// or "0" means no active skill.
				if (d.activeSkill.Count > 0 
					&& d.activeSkill[0].skillId != "" 
					&& d.activeSkill[0].skillId != "0"
					&& !mAllSkillType.ContainsKey(d.activeSkill[0].skillId))
				{
					mAllSkillType[d.activeSkill[0].skillId] = d;
				}
			}

			if (d.career == PlayerManager.me.career || d.career == 0)
			{
				// Rows up to the current level unlock their active skill, a later row replacing an
				// earlier one with the same id, and add their stats to mDecPro.
				if (GLv <= nowLv)
				{
					if (d.activeSkill.Count > 0 
						&& d.activeSkill[0].skillId != "" 
						&& d.activeSkill[0].skillId != "0")
					{
						mMountSkillType[d.activeSkill[0].skillId] = d;
					}
					for (k = 0; k < d.showAttr.Count; ++k)
					{
						// Stats are summed into the stored object, a copy of the config row's entry
						// the first time a key is seen, so the table's rows stay as loaded.
						if (mDecPro.ContainsKey(d.showAttr[k].dec))
						{
							MountSkillShowData tmp = mDecPro[d.showAttr[k].dec];
							tmp.typeMin += d.showAttr[k].typeMin;
							tmp.typeMax += d.showAttr[k].typeMax;
						}
						else
						{
							mDecPro[d.showAttr[k].dec] = new MountSkillShowData { typeCareer = d.showAttr[k].typeCareer, dec = d.showAttr[k].dec, typeMin = d.showAttr[k].typeMin, typeMax = d.showAttr[k].typeMax };
						}
					}
				}
			}
		}

		// Each stat prints as its name and summed min, plus a range when typeMax isn't negative,
		// then in green the next level's gain when that row has the same stat.
		foreach(KeyValuePair<string, MountSkillShowData> kvp in mDecPro)
		{
			nProLab.text += "[f4a100]" + kvp.Key + "：[-][ffffb2]" + kvp.Value.typeMin.ToString() + "[-]";
			if (kvp.Value.typeMax >= 0)
			{
				nProLab.text += "[ffffb2]-[-][ffffb2]"+ kvp.Value.typeMax.ToString() + "[-]";
			}
			if (mDecProNext.ContainsKey(kvp.Key))
			{
				nSkillPro.text += "[f4a100]" + kvp.Key + "：[-][ffffb2]" + mDecProNext[kvp.Key].typeMin.ToString();
				nProLab.text += "[00ff00](+" + mDecProNext[kvp.Key].typeMin.ToString();
				if (mDecProNext[kvp.Key].typeMax >= 0)
				{
					nSkillPro.text += "-" + mDecProNext[kvp.Key].typeMax.ToString() + "[-]";
					nProLab.text += "-" + mDecProNext[kvp.Key].typeMax.ToString();
				}
				nProLab.text += ")";
				nSkillPro.text += "  ";
			}
			nProLab.text += "\n";
		}
		// nSkillPro ends up as the next row's one-line description, or the max-level text when
		// there is no next row.
		if (mNextDMS != null)
		{
			nSkillPro.text = mNextDMS.proOneDes;
		}
		else
		{
			nSkillPro.text = "已满级";
		}

		nItemSpr.spriteName = "";
		bool isOk = true;
		curType = 0;

		if (mNextDMS != null)
		{
			nFullObject.SetActive(true);
			nDec.SetActive(false);
			if (mNextDMS.bindGold.Count != 0)
			{
				if (isOk)
				{
					// Cost is bindGold indexed by today's upgrade count, falling back to the last
					// entry; costs 100, 200, 400 with 5 uses already give 400.
					int payNum = mNextDMS.bindGold[mNextDMS.bindGold.Count - 1];
					if (mNextDMS.bindGold.Count > qmsr.times)
					{
						payNum = mNextDMS.bindGold[qmsr.times];
					}
					nItemSpr.spriteName = "GG_BT_04";
					nItemNumLab.text = "[ff0000]" + payNum.ToString();
					// Enough bound coin turns the price green and sets curType 2, which ClickUp
					// needs before it sends the request.
					if (PlayerManager.me.bind_coin >= payNum)
					{
						curType = 2;
						nItemSpr.spriteName = "GG_BT_04";
						nItemNumLab.text = "[00ff00]" + payNum.ToString();
						isOk = false;
					}
				}
			}

			int timesLimit = mNextDMS.timesLimit[0].times;
			int vip = PlayerManager.me.vip;
			if (vip > 20)
			{
				vip = 0;
			}
			if (vip > 0)
			{
				timesLimit += mNextDMS.timesLimit[vip].times;
			}
			// Upgrade stays enabled while the VIP-adjusted limit is above the count used, and the
			// remaining count is shown.
			nClickUp.isEnabled = timesLimit - ManagerTemplate<MountManager>.instance.nQMSR.times > 0;
			nLifeLab.text = "[ffdf9c]今日剩余升级次数：[-][1fff00]" + (timesLimit - ManagerTemplate<MountManager>.instance.nQMSR.times).ToString();
		}
		else
		{
			// At max level the cost block is hidden and nDec is shown instead.
			nFullObject.gameObject.SetActive(false);
			nDec.SetActive(true);
		}
	}

	/// <summary>
	/// Seeds a zero stat only for the player's career or career 0, with typeMax set to num, so -1
	/// later prints as a single value.
	/// </summary>
	void _addPro(string key, int typeCareer, int num)
	{
		if (typeCareer == PlayerManager.me.career || typeCareer == 0)
		{
			MountSkillShowData dec = new MountSkillShowData();
			dec.dec = key;
			dec.typeCareer = typeCareer;
			dec.typeMin = 0;
			dec.typeMax = num;
			mDecPro[key] = dec;
		}
	}

	void ClearDecPro()
	{
		// Resets mDecPro to a fixed stat list; the three attack entries carry career codes 100,
		// 300 and 200, so only the one matching the player is added.
		mDecPro.Clear();
		_addPro("物攻", 100, 0);
		_addPro("道攻", 300, 0);
		_addPro("魔攻", 200, 0);
		_addPro("物防", 0, 0);
		_addPro("魔防", 0, 0);
		_addPro("生命", 0, -1);
		_addPro("魔法", 0, -1);
		_addPro("暴击", 0, -1);
		_addPro("闪避", 0, -1);
		_addPro("命中", 0, -1);
	}
}
