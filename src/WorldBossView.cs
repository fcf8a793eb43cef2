/*
 * Drives the world boss info panel. setInfo reads the first entry of the panel table for the level
 * limit, description, daily open times and up to five award items. It also sets DungeonManager's
 * click flag and refreshes its shine state. The go button sends the camp war join request only
 * while the boss is open and the player's level is high enough. The reward button's hint shows
 * whether any reward can be claimed.
 */
using UnityEngine;
using System.Collections.Generic;
public class WorldBossView:UIViewBase
{
	public UILabel nLV;
	public UILabel nTime;
	public UILabel nContent;
    public GameObject nTempTrasPos;
    public GameObject nTipPos;
	public UIButton nGo;
    public UIButton btnGetReward;
    /// <summary>
    /// Assigned only in setInfo, so GoToSabek relies on setInfo having run first.
    /// </summary>
    Config.CfgWorldBossPanelInfo wbcfg;
    List<CommonItemSlot> mTrasCommonItemSlotList = new List<CommonItemSlot>();
    void Start()
    {
        Pool.GetComponent<UIEventListener>(nGo).onClick = GoToSabek;
        Pool.GetComponent<UIEventListener>(btnGetReward).onClick = OnGetReward;
    }

    void OnGetReward(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/ExcitingAct/WorldBossRewardPanel", false);
    }

    /// <summary>
    /// The open check comes first, so a closed activity gives the not-open tip even when the level
    /// is too low.
    /// </summary>
    void GoToSabek(GameObject go)
    {
        if (ManagerTemplate<DungeonManager>.instance.isWorldBossOpened)
        {
            if (PlayerManager.me.lv >= wbcfg.lv)
            {
                PureMVC.Patterns.Facade.Instance.SendNotification(CampWarCommand.NAME, null, "CAMPWAR_JOIN_REQ");
            }
            else
            {
                TipsManager.ShowTip("等级不足，无法进入!");
            }
        }
        else
        {
            TipsManager.ShowTip("活动暂未开启!");
        }
    }


	/// <summary>
	/// Fills all labels and award slots from the panel config, then updates the reward button's
	/// hint.
	/// </summary>
	public void setInfo(){
        // Only the first table entry is used.
        wbcfg = ManagerTemplate<DungeonManager>.instance.nWorldBossPanelTbl.data[0];
        if (wbcfg != null)
        {
            int hourTemp = 0;
            int minTemp = 0;
            int secTemp = 0;
            ManagerTemplate<TimeManager>.instance.GetTimeFormat(out hourTemp,
                                                            out minTemp,
                                                            out secTemp);
            // Current time as minutes since midnight, e.g. 20:30 gives 1230.
            int curTime = hourTemp * 60 + minTemp;
            string c1 = "[00ff00]";
            // The level text turns red when the player is below the required level; a requirement
            // of 0 shows the unlimited text instead.
            if (PlayerManager.me.lv < wbcfg.lv)
            {
                c1 = "[ff0000]";
            }
            if (wbcfg.lv == 0)
            {
                nLV.text = "[00ff00]无限制[-]";
            }
            else
            {
                nLV.text = c1 + wbcfg.lv.ToString() + "级[-]";
            }
            nContent.text = wbcfg.desc;
            nTime.text = string.Empty;
            for (int n = 0; n < wbcfg.openTimes.Count; n++)
            {
                // Open times are stored as HHMM, so 2030 becomes 20*60+30 = 1230 minutes, matching
                // curTime's unit.
                int begintime = wbcfg.openTimes[n].startTime / 100 * 60 + wbcfg.openTimes[n].startTime % 100;
                int endtime = wbcfg.openTimes[n].endTime/ 100 * 60 + wbcfg.openTimes[n].endTime % 100;
                string colc = "[20ff00]";
                if (begintime <= curTime && endtime > curTime)
                {
                    colc = "[20ff00]";
                }
                nTime.text += colc + _getTimeStr(begintime) + "-" + _getTimeStr(endtime) + "  [-]";
            }
            #region 物品信息
            int dex = 0;
            for (int i = 0; i < mTrasCommonItemSlotList.Count; i++)
            {
                mTrasCommonItemSlotList[i].gameObject.SetActive(false);
            }
            // Every slot is hidden first, then slots are filled in order; a slot is created only
            // when none exists yet for that index.
            for (int n = 0; n < wbcfg.showAward.Count; n++)
            {
                if (mTrasCommonItemSlotList.Count <= dex)
                {
                    Vector3 pos = nTempTrasPos.transform.localPosition;
                    // Award slots sit 107 units apart on x.
                    pos.x += dex * 107;
                    CommonItemSlot objtemp = ManagerTemplate<UIManager>.instance.createItemSlot(nTempTrasPos, UIManager.ObjectType.OT_ITEM);
                    objtemp.gameObject.transform.localPosition = pos;
                    mTrasCommonItemSlotList.Add(objtemp);
                }
                // The count is passed as -1, and the tip position comes from nTipPos.
                mTrasCommonItemSlotList[dex].UpdateSlotWithNum(wbcfg.showAward[n].type, nTipPos.transform.localPosition, -1, mTrasCommonItemSlotList[dex].txtItemName, true);
                mTrasCommonItemSlotList[dex].gameObject.SetActive(true);
                // Stops after the slot with index 4, so at most five awards are shown.
                if (dex >= 4)
                {
                    break;
                }
                dex++;
            }
            #endregion
            // Marks the world boss entry as clicked before DungeonManager refreshes the daily
            // shine.
            ManagerTemplate<DungeonManager>.instance.iS_SJBS_Click = true;
            ManagerTemplate<DungeonManager>.instance.UpdateShineFor_RiChang();
        }
        UpdateShineFor_SJBS();
	}

    /// <summary>
    /// Sets the reward button's hint to 1 if any reward in the stored response has RS_AllowGet
    /// status, otherwise to 2. With no response it is 2.
    /// </summary>
    private void UpdateShineFor_SJBS()
    {
        bool btnHint = false;
        if (ManagerTemplate<DungeonManager>.instance.GetSJBSRewardResp != null)
        {
            foreach (NetProtocol.WbDmaType i in ManagerTemplate<DungeonManager>.instance.GetSJBSRewardResp.rewards)
            {
                if (i.status == (int)NetProtocol.RewardStatus.RS_AllowGet)
                {
                    btnHint = true;
                    break;
                }
            }
        }


        if (btnHint)
        {
            btnGetReward.hint.status = 1;
        }
        else
        {
            btnGetReward.hint.status = 2;
        }



    }

	/// <summary>
	/// Formats a value as two two-digit fields, value/60%60 and value%60. Given minutes from
	/// setInfo, this reads as hours:minutes.
	/// </summary>
	public string _getTimeStr(long timeTemp)
    {
        if (timeTemp < 0)
        {
            return "00:00";
        }
        // For 1230 the fields are 20 and 30, giving "20:30".
        long timeSec = timeTemp % 60;
        long timeMin = timeTemp / 60 % 60;
        long timeHour = (timeTemp) / 3600;
        string showTimeSec = string.Empty;
        string showTimeMin = string.Empty;
        string showTimeHour = string.Empty;
        if (timeSec < 10)
        {
            showTimeSec = "0";
        }
        showTimeSec += timeSec.ToString();
        if (timeMin < 10)
        {
            showTimeMin = "0";
        }
        showTimeMin += timeMin.ToString();
        if (timeHour < 10)
        {
            showTimeHour = "0";
        }
        showTimeHour += timeHour.ToString();
        // The hour field is computed but not part of the result.
        string curTimeStr = showTimeMin + ":" + showTimeSec;
        return curTimeStr;
    }
}
