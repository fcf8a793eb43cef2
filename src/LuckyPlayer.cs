/*
 * Fills the lucky-player detail view from the first row of the lucky player template: its level,
 * up to four daily windows and up to five reward slots, which are reused across calls.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PrireLin.Managers;
using Config;

public class LuckyPlayer : UIViewBase
{
    public UILabel nLV;
    public UILabel nTime;
    public UILabel nContent;
    public GameObject nTempTrasPos;
    public GameObject nTipPos;

    #region

    List<CommonItemSlot> mTrasCommonItemSlotList = new List<CommonItemSlot>();


    #endregion
    public void setInfo()
    {
        // Only data[0] is read, so the template must have at least one row.
        RandomEventContentTbl luckyPlayer = ManagerTemplate<DataManager>.instance.GetData<RandomEventContentTbl>(ResConfig.TPL_LUCKY_PLAYER);
        nLV.text = "[00ff00]" + luckyPlayer.data[0].lv.ToString() + "[-]";
        nTime.text = "";
        int hour, min, second;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out hour, out min, out second);
        int sectime = hour * 60 + min;
        // At most four windows are listed. openTime and endTime are HHMM values turned into
        // minutes, so 1230 gives 750 and prints as "12:30".
        for (int i = 0; i < luckyPlayer.data[0].time.Count; i++)
        {
            if (i >= 4)
            {
                break;
            }
            int starttime = luckyPlayer.data[0].time[i].openTime / 100 * 60 + luckyPlayer.data[0].time[i].openTime % 100;
            int endtime = luckyPlayer.data[0].time[i].endTime / 100 * 60 + luckyPlayer.data[0].time[i].endTime % 100;
            string temp = "[20ff00]";
            if (starttime <= sectime && endtime > sectime)
            {
                temp = "[20ff00]";
            }
            nTime.text += (temp + _getTimeStr(starttime) + "-" + _getTimeStr(endtime) + "  [-]");
        }
        int index = 0;
        // All existing slots are hidden first, so only the rewards of this call stay visible.
        for (int i = 0; i < mTrasCommonItemSlotList.Count; i++)
        {
            mTrasCommonItemSlotList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < luckyPlayer.data[0].reward.Count; i++)
        {
            // Missing slots are created from the template, 157 units apart, so index 3 sits at x +
            // 471.
            if (mTrasCommonItemSlotList.Count <= index)
            {
                Vector3 mTrasPos = nTempTrasPos.transform.localPosition;
                mTrasPos.x = mTrasPos.x + index * 157;
                var comm = ManagerTemplate<UIManager>.instance.createItemSlot(nTempTrasPos, UIManager.ObjectType.OT_ITEM);
                comm.gameObject.transform.localPosition = mTrasPos;
                mTrasCommonItemSlotList.Add(comm);
            }
            mTrasCommonItemSlotList[index].UpdateSlotWithNum(luckyPlayer.data[0].reward[i].id, nTipPos.transform.localPosition + Vector3.left * 100,-1, mTrasCommonItemSlotList[index].txtItemName);
            mTrasCommonItemSlotList[index].gameObject.SetActive(true);
            // Returns right after showing the slot at index 4, so at most five rewards appear.
            if (index >= 4)
            {
                return;
            } 
            index++;
        }
    }
    /// <summary>
    /// Same formatting as BossHomeView: the remainder and quotient by 60 as two zero-padded parts.
    /// 750 gives "12:30", and negative input gives "00:00".
    /// </summary>
    public string _getTimeStr(long timeTemp)
    {
        if (timeTemp < 0L)
        {
            return "00:00";
        }

        long timeSec = timeTemp % 60;
        long timeMin = timeTemp / 60 % 60;
        long timeHour = timeTemp / 3600;

        string StrSec = string.Empty;
        string StrMin = string.Empty;
        string StrHour = string.Empty;

        if (timeSec < 10)
            StrSec = "0";
        StrSec += timeSec.ToString();

        if (timeMin < 10)
            StrMin = "0";
        StrMin += timeMin.ToString();

        if (timeHour < 10)
            StrHour = "0";
        StrHour += timeHour.ToString();

        string str = StrMin + ":" + StrSec;
        return str;
    }
}
