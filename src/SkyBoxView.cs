/*
 * Fills a chest event info page with fixed level, time and description texts and shows up to five
 * reward slots from chest config 101. Slots are created on demand beside the template, 107 units
 * apart, and all are hidden before each refill so only current rewards stay visible. EnterSecne
 * opens the dungeon panel at the highest chapter that DungeonManager reports.
 */
using UnityEngine;
using System.Collections.Generic;
public class SkyBoxView:UIViewBase
{
	public UILabel nLV;
	public UILabel nTime;
	public UILabel nContent;
    public GameObject nTempTrasPos;
    public GameObject nTipsPos;
    List<CommonItemSlot> mTrasCommonItemSlotList = new List<CommonItemSlot>();
    public void setInfo()
    {
        nLV.text = "[20ff00]无限制[-]";
        nTime.text = "[20ff00]全天[-]";
        nContent.text = "击杀怪物达到一定数量即活动开启\n活动开启后，每隔一段时间刷出宝箱\n宝箱有大量宝物奖励，同时杀怪4倍经验";
        int dex = 0;
        for (int i = 0; i < mTrasCommonItemSlotList.Count; i++)
		{
			mTrasCommonItemSlotList[i].gameObject.SetActive(false);
		}
        Config.SceneChestInfo cfg = ManagerTemplate<MapChestManager>.instance.GetChestCfgInfo(101);
        for (int n = 0;n < cfg .rewardID.Count ;n++)
        {
            if (mTrasCommonItemSlotList.Count <= dex)
            {
                Vector3 pos = nTempTrasPos.transform.localPosition;
                pos.x += dex * 107;
                CommonItemSlot objtemp = ManagerTemplate<UIManager>.instance.createItemSlot(nTempTrasPos, UIManager.ObjectType.OT_ITEM);
                objtemp.gameObject.transform.localPosition = pos;
                mTrasCommonItemSlotList.Add(objtemp);
            }
            // Type 1 shows valve as an item id with no count. Type 2 shows the fixed item 299998
            // with valve as its count and its tip shifted 100 units left.
            if (cfg.rewardID[n].type == 1)
            {
                mTrasCommonItemSlotList[dex].UpdateSlotWithNum(cfg.rewardID[n].valve, nTipsPos.transform.localPosition, -1, mTrasCommonItemSlotList[dex].txtItemName, true);
            }
            else if(cfg.rewardID[n].type == 2)
            {
                mTrasCommonItemSlotList[dex].UpdateSlotWithNum(299998, nTipsPos.transform.localPosition + Vector3.left * 100, cfg.rewardID[n].valve, mTrasCommonItemSlotList[dex].txtItemName, true);
            }
            mTrasCommonItemSlotList[dex].gameObject.SetActive(true);
            // Returning after the slot at dex 4 caps the page at five slots.
            if (dex >= 4)
            {
                return;
            }
			dex++;
        }
    }


    public void EnterSecne()
    {
        int maxChap = ManagerTemplate<DungeonManager>.instance.GetMaxChapterFunEx(1, 999);
        // The panel argument joins the chapter and 11 with '#'; for example, chapter 7 gives
        // "7#11".
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonsPanel", true, maxChap.ToString() + "#11");
    }

}
