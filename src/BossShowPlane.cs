/*
 * Panel that shows the opening windows and reward items of the scene numbered 4 and lets the
 * player join it. _FirstInit lists up to four daily windows, highlighting the current one, and
 * lays out up to six reward slots that are kept across calls. _Init colours the level-40
 * requirement. EnterSecne checks that the scene is open and the level is at least 40 before
 * sending the camp war join notification.
 */
using UnityEngine;

using System.Collections.Generic;

using Config;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class BossShowPlane : Panel {

    public UILabel nTimeLab;

    public GameObject tempItemPos;

    public UILabel nLeve;


    List<CommonItemSlot> mCommonItemSlot = new List<CommonItemSlot>();

	public BossShowPlane()
    {
    }

    public void ClosePlane()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/BossShowPanel");
    }

    public void EnterSecne()
    {
        if (!ManagerTemplate<DungeonManager>.instance.IsOpenBossHome(4))
        {
            TipsManager.ShowTip(2342);
            return;
        }
        if (PlayerManager.me.lv < 40)
        {
            TipsManager.ShowTip(2341);
            return;
        }
        Facade.Instance.SendNotification(CampWarCommand.NAME, null, "CAMPWAR_JOIN_REQ");
    }

    public string _getTimeStr(long timeTemp)
    {
        // Formats a seconds count as mm:ss; negative input gives "00:00".
        if (timeTemp < 0)
            return "00:00";

        long s = timeTemp % 60;
        long m = (timeTemp / 60) % 60;
        long h = timeTemp / 3600;

        string ls = string.Empty;
        string lm = string.Empty;
        string lh = string.Empty;

        if (s < 10)
            ls = "0";
        ls += s.ToString();

        if (m < 10)
            lm = "0";
        lm += m.ToString();

        if (h < 10)
            lh = "0";
        lh += h.ToString();
        string timeStr = lm + ":" + ls;
        return timeStr;
    }

    protected override void _FirstInit()
    {
        int nHour, nMinute, nSecond;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out nHour, out nMinute, out nSecond);
        // Current time as minutes since midnight, the same unit the window bounds below are
        // converted to.
        int nCur = nHour * 60 + nMinute;


        ActiveSceneTemplate aster = ManagerTemplate<DungeonManager>.instance.GetSceneOpenTimeTemplate(4);
        nTimeLab.text = string.Empty;

        for(int i=0;i<aster.time.Count;i++)
        {
            if (i >= 4)
                break;
            // Window bounds are HHMM values turned into minutes, so 2030 becomes 1230. _getTimeStr
            // then reads 1230 as 20 minutes 30 seconds and prints "20:30". A window counts as
            // current when start <= now < end.
            int nStart = (aster.time[i].openTime / 100) * 60 + (aster.time[i].openTime % 100);
            int nEnd = (aster.time[i].closeTime / 100) * 60 + (aster.time[i].closeTime % 100);
            string sColor = "[aaaaaa]";
            if (nStart <= nCur && nEnd > nCur)
            {
                sColor = "[00ff00]";
            }
            nTimeLab.text += sColor + "每天" + _getTimeStr(nStart) + "-" + _getTimeStr(nEnd) + "可参与[-]\n";
        }

        for (int i = 0; i < mCommonItemSlot.Count; i++)//共用
        {
            mCommonItemSlot[i].gameObject.SetActive(false);
        }

        int itemId = 0;
        for (int index = 0; index < aster.frontData.Count; index++)//加载剩余物品
        {
            Config.FunExString feAward = aster.frontData[index];

            Config.Goodscfg wc = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(long.Parse(feAward.valueStr));


            if (wc == null)
                continue;

            // An item is kept when it matches the player's career, has career 0, or its key string
            // is "0", and fewer than six are already placed. Goods with no config are skipped.
            if ((wc.career == PlayerManager.me.career || wc.career == 0 || feAward.keyStr == "0")
                && itemId < 6)//限制最多六个
            {
                
            }
            else
            {
                continue;
            }
            
            if (mCommonItemSlot.Count <= itemId)//共用
            {
                Vector3 vec = tempItemPos.transform.localPosition;
                // Slots sit 100 apart: ids 0-2 form the first row at x+0, x+100 and x+200. Ids 3-5
                // are shifted back 300 and down 100, so id 4 sits at x+100, y-100.
                vec.x = vec.x + itemId * 100;
                if (itemId >= 3)
                {
                    vec.x = vec.x - 300;
                    vec.y = vec.y - 100;
                }
                CommonItemSlot commonItemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(tempItemPos, UIManager.ObjectType.OT_ITEM);
                commonItemSlot.gameObject.transform.localPosition = vec;
                
                mCommonItemSlot.Add(commonItemSlot);
            }
            mCommonItemSlot[itemId].UpdateSlotWithNum(long.Parse(feAward.valueStr), new Vector3(80, 150, 0), -1, null, true);//共用
            itemId++;
        }
    }
    protected override void _Init()
    {
        if (PlayerManager.me.lv < 40)
        {
            nLeve.text = "[ff0000]40级";
        }
        else
        {
            nLeve.text = "[00ff00]40级";
        }
    }
}
