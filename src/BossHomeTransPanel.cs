/*
 * Pops up the details of one boss home row: five reward slots, stay time, a cost description, and
 * the cost item icon with its amount. Confirming hides the panel and hands control back to
 * BossHome2.OpenBossHome, which acts on the row chosen before Show was called.
 */
using UnityEngine;
using System.Collections.Generic;

using Config;

public class BossHomeTransPanel : UIViewBase
{
    public GameObject mItemPos;


    public UILabel mTime;
	
	public UILabel mCost;
    

    public UILabel mScores;

    public BossHome2 mBossHome;

    public UILabel count;

    public UISprite icon;


    public List<CommonItemSlot> mItemList = new List<CommonItemSlot>();
    

    public void Show(Config.CfgBossHome cfg, BossHome2 bossHome)
    {
        mBossHome = bossHome;
        gameObject.SetActive(true);
        // Rewrites the row's descReward in place: braces become spaces and full-width commas
        // become commas, so "{101，102}" splits into " 101" and "102 ". int.Parse accepts the
        // surrounding spaces, and later calls find nothing left to replace.
        cfg.descReward = cfg.descReward.Replace('{',' ');
        cfg.descReward = cfg.descReward.Replace('}',' ');
        cfg.descReward = cfg.descReward.Replace('，', ',');
        string[] awards = cfg.descReward.Split(',');
        Vector3 startPos = mItemPos.transform.localPosition;
        
        // Always fills exactly five slots, so the reward list needs at least five entries; slots
        // made on an earlier Show are reused.
        for(int i=0;i<5;i++)
        {
            CommonItemSlot commonItemSlot;
            if(i > mItemList.Count - 1)
            {
                commonItemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(mItemPos, UIManager.ObjectType.OT_ITEM);
                mItemList.Add(commonItemSlot);
            }
            else
            {
                commonItemSlot = mItemList[i];
            }
            
            int nAwardID = int.Parse(awards[i]);
            commonItemSlot.UpdateSlotWithNum(nAwardID, Vector3.zero, -1, null, true);
            
            Vector3 pos = mItemPos.transform.localPosition;
            pos.x = pos.x + 100;
            // mItemPos itself moves 100 to the right per slot, so each new slot is placed further
            // out; it is put back at its start position after the loop.
            mItemPos.transform.localPosition = pos;            
        }
        mItemPos.transform.localPosition = startPos;

        Goodscfg c = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.cost.type);
        
        string strColor = ManagerTemplate<ItemManager>.instance.GetColorCode(c);

        string s = c.name;

        string[] names = cfg.name.Split(',');
        // Uses integer division, so a time of 90 shows 1.
        mTime.text = "每次进入副本可逗留[44c632]" + cfg.time/60 + "[-]分钟";
        mScores.text = cfg.descCost;
        // The name needs at least two comma-separated parts; the second is placed before the
        // first.
        mCost.text = "进入" + names[1] + names[0] + "[-]需要消耗";
        Goodscfg cost = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.cost.type);
        ManagerTemplate<AniResManager>.instance.SetItemIcon(icon, cost.icon);
        count.text = "×" + cfg.cost.num;
        
    }

    public void EnterTrans()
    {
        gameObject.SetActive(false);
        mBossHome.OpenBossHome();
    }	
}
