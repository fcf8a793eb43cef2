/*
 * Fills one activity reward row. The requirement label shows the config's condition text in bold,
 * and reward items are kept only if they fit the local player's career and sex. Kept items fill
 * the slot list in order, and the remaining slots are updated as empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ActivityRewardUnit : MonoBehaviour
{
    public UILabel txtRewardRequire;

    public List<CommonItemSlot> itemslotlist = new List<CommonItemSlot>();

    Config.ActiveReward myrewarddata;

     /// <summary>
     /// 更新活动奖励单元
     /// </summary>
     /// <param name="tipsplace">tip显示的位置</param>
    public void UpdateRewardUnit(Config.ActiveReward rewarddata,GameObject tipsplace)
    {
        // A null reward returns at once and leaves the label and slots as they were.
        if (rewarddata != null)
        {
            myrewarddata = rewarddata;
            txtRewardRequire.text = "[b]" + myrewarddata.condsForClient;
            List<InvGameItem> myrewardItems = new List<InvGameItem>();
            foreach (var item in myrewarddata.rewardData)
            {

                // Items are built with the configured count cast to short.
                InvGameItem giTemp = new InvGameItem(item.goodsid, 0, (short)item.num);
                // Career 0 and sex 0 mean any player; items failing either test are dropped, so
                // later rewards shift into earlier slots.
                if (giTemp.itemcfg.career == 0 || giTemp.itemcfg.career==PlayerManager.me.career)
                {
                    if (giTemp.itemcfg.sex == PlayerManager.me.sex || giTemp.itemcfg.sex == 0)
                    {
                        myrewardItems.Add(giTemp);
                    }
                }          
           }

            for (int i = 0; i <itemslotlist.Count ; i++)
            {
                if (i < myrewardItems.Count)
                {
                    itemslotlist[i].UpdateSlotWithLocalNameLabel(myrewardItems[i].itemcfg.id, myrewardItems[i].total, tipsplace, true);
                }
                else
                {
                   // Slots past the filtered items get id 0 and count 0, and filtered items beyond
                   // the slot count get no slot.
                   itemslotlist[i].UpdateSlotWithLocalNameLabel(0, 0, null, true);
                }
            }


        }       
    }

}
