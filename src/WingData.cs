/*
 * Holds one wing's config, its server state and several fight-value snapshots, and picks how its
 * next upgrade is paid. upcost reads the server's daily upgrade count, the wing's item
 * requirements and the player's bound and unbound gold, and returns 4, 5 or 6. upcostRed checks
 * the player's goods against the same requirements and calls upcost on the wings in WingManager to
 * choose between -2 and -1.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using NetProtocol;
using PrireLin.Managers;

public class WingData
{
    public enum WingUpCost
    {
        None,
        ITEM,
        BINDGOLD,
        GOLD,
        _LastNotUse,
    }

    Wingcfgnew mCfg;
    ActiveWing mInfo;
    WingFightNum mProperty;

    /// <summary>
    /// Overwritten from Info.times on every upcost read and used only for the cost lookups.
    /// </summary>
    private int todayuptimes = 0;

    public WingData()
    {
    }

    public WingData(Wingcfgnew cfg)
    {
        mCfg = cfg;
    }

    /// <summary>
    /// The config is fetched from WingManager by the server id.
    /// </summary>
    public WingData(ActiveWing serverinfo)
    {
        mInfo = serverinfo;
        mCfg = ManagerTemplate<WingManager>.instance.GetWingcfgnew(serverinfo.id);
    }

    public WingData(ActiveWing serverinfo, WingFightNum property)
    {
        mInfo = serverinfo;
        mProperty = property;
        mCfg = ManagerTemplate<WingManager>.instance.GetWingcfgnew(serverinfo.id);
    }

    public Wingcfgnew Cfg { get { return mCfg; } }

    public ActiveWing Info
    {
        get { return mInfo; }
    }

    public WingFightNum Property
    {
        get { return mProperty; }
    }

    WingFightNum myPreviewProperty;

    public WingFightNum PreviewProperty
    {
        get { return myPreviewProperty; }
    }

    WingFightNum myDefaultProperty;

    public WingFightNum DefaultProperty
    {
        get { return myDefaultProperty; }
    }
    public void SetPreviewProperty(WingFightNum preview)
    {
        myPreviewProperty = preview;
    }

    public void SetDefaultProperty(WingFightNum p)
    {
        myDefaultProperty = p;
    }

    /// <summary>
    /// Needs Info, so only a wing built from an ActiveWing can answer. A zero cost of kind 1
    /// returns 5, and of kind 2 returns 4, before anything else is checked. With item requirements,
    /// holding every item in full returns 6; otherwise enough bound gold gives 5 unless the id is
    /// one of nine listed ids, then enough gold gives 4, then 5 for unlisted ids and 4 for listed
    /// ones. Without requirements: enough bound gold 5, enough gold 4, else 5.
    /// </summary>
    public int upcost
    {
        get
        {
            bool isItemEnough = true;
            todayuptimes = Info.times;
            if (ManagerTemplate<WingManager>.instance.GetWingUpMoney(1, Cfg, todayuptimes) == 0)
            {
                return 5;
            }
            if (ManagerTemplate<WingManager>.instance.GetWingUpMoney(2, Cfg, todayuptimes) == 0)
            {
                return 4;
            }
            if (Cfg.uplvCond.Count > 0)
            {
                // Any required item that is short makes isItemEnough false and ends the scan.
                foreach (GoodsList gl in Cfg.uplvCond)
                {
                    if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(gl.goodsId) < gl.num)
                    {
                        isItemEnough = false;
                        break;
                    }
                    else
                    {
                        isItemEnough = true;
                    }
                }
                if (isItemEnough)
                {
                    return 6;
                }
                // Example: a listed id such as 110005 with enough bound gold but too little gold
                // fails both money checks and returns 4, while an unlisted id in the same state
                // returns 5 here.
                if (PlayerManager.me.bind_gold >= ManagerTemplate<WingManager>.instance.GetWingUpMoney(1, Cfg, todayuptimes) && Cfg.id != 110005 && Cfg.id != 110006 && Cfg.id != 110007 && Cfg.id != 120005 && Cfg.id != 120006 && Cfg.id != 120007 && Cfg.id != 130005 && Cfg.id != 130006 && Cfg.id != 130007)
                {
                    return 5;
                }
                else if (PlayerManager.me.gold >= ManagerTemplate<WingManager>.instance.GetWingUpMoney(2, Cfg, todayuptimes))
                {
                    return 4;
                }
                else if (Cfg.id != 110005 && Cfg.id != 110006 && Cfg.id != 110007 && Cfg.id != 120005 && Cfg.id != 120006 && Cfg.id != 120007 && Cfg.id != 130005 && Cfg.id != 130006 && Cfg.id != 130007)
                {
                    return 5;
                }
                else
                {
                    return 4;
                }
            }
            else
            {
                if (PlayerManager.me.bind_gold >= ManagerTemplate<WingManager>.instance.GetWingUpMoney(1, Cfg, todayuptimes))
                {
                    return 5;
                }
                else if (PlayerManager.me.gold >= ManagerTemplate<WingManager>.instance.GetWingUpMoney(2, Cfg, todayuptimes))
                {
                    return 4;
                }
                else
                {
                    return 5;
                }
            }

        }
    }

    /// <summary>
    /// Returns 0 for a null list, for a wing with no requirements, or when no goods entry matches a
    /// requirement. Otherwise the first matching entry decides: a positive total gives 6, and a
    /// total of 0 gives -2 if any wing in WingDataList has status 1, fewer than 10 stars and upcost
    /// 6, else -1. A negative total matches neither test and the scan goes on.
    /// </summary>
    public int upcostRed(GoodsInfoList[] goods_list)
    {
        if (goods_list == null)
        {
            return 0;
        }
        // Holds the requirement count, not a flag; it only gates the inner scan.
        int isItemEnough = Cfg.uplvCond.Count;
        foreach (GoodsInfoList gl in goods_list)
        {
            if (isItemEnough > 0)
            {
                foreach (GoodsList gl_red in Cfg.uplvCond)
                {
                    if (gl.goods_id == gl_red.goodsId)
                    {
                        if (gl.total > 0)
                        {
                            return 6;  //翅膀升级需要的道具有足够数量且可用
                        }
                        if (gl.total == 0)
                        {
                            List<WingData> listWingData = ManagerTemplate<WingManager>.instance.WingDataList;
                            for (int j = 0; j < listWingData.Count; j++)
                            {
                                if (listWingData[j] != null && listWingData[j].Info.status == 1 &&
                                    listWingData[j].Info.cur_star < 10 &&
                                        listWingData[j].upcost == 6)  //翅膀升级需要的道具有足够数量且可用
                                {
                                    return -2;  //升星需要的道具在别的翅膀身上,故不红且提示               
                                }
                            }
                            return -1;      //翅膀升级需要的道具没有，也没有别的翅膀可以转移，不红但不提示
                        }
                    }
                }
            }
        }
        return 0;
    }

}
