/*
 * Fills the boss-home detail view. SetInfo writes up to four daily open windows, builds or reuses
 * up to five reward slots filtered by the player's career, and sets the level label. It then marks
 * the entry as clicked before refreshing daily highlights. EnterSecne is the entry action: it
 * checks the open state and unlock level before opening the dungeons panel. Times from config are
 * HHMM integers, turned into minutes of the day and printed through _getTimeStr.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using PrireLin.Managers;

public class BossHomeView : UIViewBase
{
    public UIButton nGO;
    public UILabel nLV;
    public UILabel nTime;
    public UILabel nContent;
    public GameObject nTempTrasPos;
    public GameObject nTipPos;

    /// <summary>
    /// Slots persist across SetInfo calls. They are created on demand and only hidden, never
    /// removed, so a later refresh with fewer rewards reuses them.
    /// </summary>
    List<CommonItemSlot> mTrasCommonItemSlotList = new List<CommonItemSlot>();

    public BossHomeView()
    {

    }
    /// <summary>
    /// The open check runs before the level check, so a closed activity shows tip 2342 even when
    /// the level is also locked. A result equal to 999, the second argument passed to
    /// GetMaxChapterFunEx, is treated as locked. Otherwise the panel receives the level joined with
    /// 13; for example, level 5 gives "5#13".
    /// </summary>
    public void EnterSecne()
    {
        int lv = ManagerTemplate<DungeonManager>.instance.GetMaxChapterFunEx(3, 999);
        if (!ManagerTemplate<DungeonManager>.instance.IsOpenBossHome(7))
        {
            TipsManager.ShowTip(2342);
            return;
        }
        if (lv == 999)
        {
            TipsManager.ShowTip("BOSS之家暂未解锁！");
            return;
        }
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonsPanel", true, lv.ToString() + "#13", 0);
    }

    public void SetInfo()
    {
        int maxchapter = ManagerTemplate<DungeonManager>.instance.GetMaxChapter();
        DungeonMainLineAward chapterAward = ManagerTemplate<DungeonManager>.instance.GetChapterAwardListByChapterNum(maxchapter);
        int hour, min, second;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out hour, out min, out second);
        // Current time as minutes of the day, with seconds dropped; for example, 14:35 gives 875.
        int sectime = hour * 60 + min;
        ActiveSceneTemplate bossHome = ManagerTemplate<DungeonManager>.instance.GetSceneOpenTimeTemplate(HomeScenceType.BOSS_HOME); ;
        // Cleared first because each window is appended to the label below.
        nTime.text = "";
        for (int i = 0; i < bossHome.time.Count; i++)
        {
            // At most four windows are printed, however many the config lists.
            if (i >= 4)
            {
                break;
            }
            // HHMM to minutes: an openTime of 1930 gives 19 * 60 + 30 = 1170.
            int starttime = bossHome.time[i].openTime / 100 * 60 + bossHome.time[i].openTime % 100;
            int endtime = bossHome.time[i].closeTime / 100 * 60 + bossHome.time[i].closeTime % 100;
            string temp = "[20ff00]";
            if (starttime <= sectime && endtime > sectime)
            {
                temp = "[20ff00]";
            }
            nTime.text += (temp + _getTimeStr(starttime) + "-" + _getTimeStr(endtime) + "  [-]");
        }
        int index = 0;
        // Every existing slot is hidden first, so slots not reused by this refresh stay hidden.
        for (int i = 0; i < mTrasCommonItemSlotList.Count; i++)
        {
            mTrasCommonItemSlotList[i].gameObject.SetActive(false);
        }
        // index counts shown slots, not config rows. Skipped rows do not use up a position.
        for (int i = 0; i < bossHome.frontData.Count; i++)
        {
            FunExString fun = bossHome.frontData[i];
            // valueStr must hold a numeric item id, since long.Parse throws on anything else. An
            // id with no goods config is skipped without using a slot position.
            var goods = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(long.Parse(fun.valueStr));
            if (goods == null)
            {
                continue;
            }
            // 仅显示特定职业的装备
            if ((goods.career == PlayerManager.me.career ||(goods.career == 0))&&index < 5) 
            { 
            } 
            else{continue;}
            // A slot is created only when none exists at this index. It is placed 107 units right
            // of the template per index, so index 2 sits at x + 214.
            if (mTrasCommonItemSlotList.Count <= index)
            {
                Vector3 mTrasPos = nTempTrasPos.transform.localPosition;
                mTrasPos.x = mTrasPos.x + index * 107;
                var comm = ManagerTemplate<UIManager>.instance.createItemSlot(nTempTrasPos, UIManager.ObjectType.OT_ITEM);
                comm.gameObject.transform.localPosition = mTrasPos;
                mTrasCommonItemSlotList.Add(comm);
            }
            // The item tip is anchored 100 units left of nTipPos.
            mTrasCommonItemSlotList[index].UpdateSlotWithNum(long.Parse(fun.valueStr), nTipPos.transform.localPosition + Vector3.left * 100,-1, mTrasCommonItemSlotList[index].txtItemName);
            mTrasCommonItemSlotList[index].gameObject.SetActive(true);
            index++;
        }
        // The level label turns from red to green once the player reaches level 20.
        if (PlayerManager.me.lv < 20)
        {
            nLV.text = "[ff0000]20级";
        }
        else
        {
            nLV.text = "[20ff00]20级";
        }
        nContent.text = "活动开启后，将出现一大波BOSS\n击杀BOSS有几率爆出宝物与极品道具\n活动区域为PK区域，请小心前往";
        // The click flag is set before the daily highlight refresh is requested.
        ManagerTemplate<DungeonManager>.instance.is_BSZJ_Click = true;
        ManagerTemplate<DungeonManager>.instance.UpdateShineFor_RiChang();
    }
    /// <summary>
    /// Splits its input into the remainder by 60 and the quotient by 60 (mod 60), each zero-padded,
    /// and joins them as two parts. With minute-of-day values this reads as hours:minutes, so 1170
    /// gives "19:30". Negative input gives "00:00".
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
