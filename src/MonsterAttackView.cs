/*
 * Fills an event info page from scene-open template 1. It shows up to four open time ranges, up to
 * five reward slots filtered by the player's career, a level-40 requirement label and a fixed
 * description. SetInfo also sets a click flag on DungeonManager and has it refresh its highlight.
 * EnterSecne checks the open state and then the level before sending the scene request through
 * CampWarCommand.
 */
using UnityEngine;
using System.Collections.Generic;
public class MonsterAttackView:UIViewBase
{
    public UIButton nGO;
    public UILabel nLV;
    public UILabel nTime;
    public UILabel nContent;
    public GameObject tempItemPos;
    public GameObject nTipsPos;
    private List<CommonItemSlot> mCommonItemSlot = new List<CommonItemSlot>();

    public void SetInfo()
    {
        int hourTemp = 0;
        int minTemp = 0;
        int secTemp = 0;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out hourTemp,
                                                        out minTemp,
                                                        out secTemp);
        // Current time of day in minutes since midnight; for example, 14:30 gives 870, matching
        // the converted open times.
        int curTime = hourTemp * 60 + minTemp;
        Config.ActiveSceneTemplate tempTbl = ManagerTemplate<DungeonManager>.instance.GetSceneOpenTimeTemplate(1);
        nTime.text = string.Empty;
        for (int n = 0;n < tempTbl.time.Count;n++)
        {
            // At most four ranges are listed.
            if (n>=4)
            {
                break;
            }
            // Config times are HHMM integers, converted to minutes; for example, 1930 becomes
            // 19*60+30 = 1170.
            int begintime = tempTbl.time[n].openTime / 100 * 60 + tempTbl.time[n].openTime % 100;
            int endtime = tempTbl.time[n].closeTime / 100 * 60 + tempTbl.time[n].closeTime % 100;
            string colc = "[20ff00]";
            if (begintime <= curTime && endtime > curTime)
            {
                colc = "[20ff00]";
            }
            // Minutes are passed into _getTimeStr, which prints its minute and second fields, so
            // 1170 prints as 19:30.
            nTime.text += colc + _getTimeStr(begintime) + "-" + _getTimeStr(endtime) + "  [-]";
        }
        // All slots are hidden first; those filled below are shown again, and any leftovers stay
        // hidden.
        for (int i = 0; i < mCommonItemSlot.Count; i++)
        {
            mCommonItemSlot[i].gameObject.SetActive(false);
        }
        #region 奖励
        int dex = 0;
        for (int j = 0; j < tempTbl.frontData.Count; j++)
        {
            Config.FunExString vect = tempTbl.frontData[j];
            // valueStr holds a goods id; long.Parse throws if it is not numeric.
            Config.Goodscfg cfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(long.Parse(vect.valueStr));
            if (cfg == null)
                continue;
            // An entry is kept when the good matches the player's career, has career 0, or has
            // keyStr "0". Skipped entries do not use up a slot index, and once five slots are
            // filled the rest are skipped.
            if (cfg.career == PlayerManager.me.career || cfg.career == 0 || vect.keyStr == "0")
            {
                if (dex >= 5)
                {
                    continue;
                }
            }
            else
            {
                continue;
            }
            if (mCommonItemSlot.Count <= dex)
            {
                Vector3 pos = tempItemPos.transform.localPosition;
                // Slots are 107 units apart along x; for example, slot 3 sits 321 to the right of
                // the template.
                pos.x += dex * 107;
                CommonItemSlot objtemp = ManagerTemplate<UIManager>.instance.createItemSlot(tempItemPos, UIManager.ObjectType.OT_ITEM);
                objtemp.gameObject.transform.localPosition = pos;
                mCommonItemSlot.Add(objtemp);
            }
            mCommonItemSlot[dex].UpdateSlotWithNum(long.Parse(vect.valueStr), nTipsPos.transform.localPosition, -1, mCommonItemSlot[dex].txtItemName, true);
            mCommonItemSlot[dex].gameObject.SetActive(true);
            dex++;

        }
        #endregion
        // The same label turns red below level 40 and green from 40 on.
        if (PlayerManager.me.lv < 40)
        {
            nLV.text = "[ff0000]40级";
        }
        else
        {
            nLV.text = "[20ff00]40级";
        }
        nContent.text = "活动开启后，击杀怪物可获得大量奖励\n活动区域为PK区域，请小心前往";
        ManagerTemplate<DungeonManager>.instance.iS_GWGC_Click = true;
        ManagerTemplate<DungeonManager>.instance.UpdateShineFor_RiChang();
    }


    #region
    public void EnterSecne()
    {
        // The open check comes first, so a closed event shows its tip even to players under level
        // 40.
        if (!ManagerTemplate<DungeonManager>.instance.IsOpenBossHome(1))
        {
            TipsManager.ShowTip(2342);
            return;
        }
        if (PlayerManager.me.lv < 40)
        {
            TipsManager.ShowTip(2341);
            return;
        }
        PureMVC.Patterns.Facade.Instance.SendNotification(CampWarCommand.NAME, null, "MONSTATR_ATTACK_SCENCE_REQ");
    }


  
    /// <summary>
    /// Formats a non-negative count as mm:ss with zero padding; for example, 65 gives 01:05. Only
    /// minutes mod 60 and seconds appear, so 3665 also gives 01:05. Negative input gives 00:00.
    /// </summary>
    public string _getTimeStr(long timeTemp)
    {
        if (timeTemp<0)
        {
            return "00:00";
        }
        long timeSec = timeTemp % 60;
        long timeMin = timeTemp / 60 % 60;
        long timeHour = (timeTemp) / 3600;
        string showTimeSec = string.Empty;
        string showTimeMin = string.Empty;
        string showTimeHour = string.Empty;
        #region
        if (timeSec<10)
        {
            showTimeSec = "0";
        }
        showTimeSec += timeSec.ToString();
        if (timeMin<10)
        {
            showTimeMin = "0";
        }
        showTimeMin += timeMin.ToString();
        if (timeHour<10)
        {
            showTimeHour = "0";
        }
        showTimeHour += timeHour.ToString();
        #endregion
        return showTimeMin + ":" + showTimeSec;
    }
    #endregion

    

}
