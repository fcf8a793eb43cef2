/*
 * Runs the refresh panel for one weapon config. SetInfo stores the config and sets the keep
 * button. It shows the first item cost as an owned/needed count and passes the currency costs to
 * the two option items in nItemList. The refresh click reads the selected option to get the
 * request type and sends a refresh notification only if both that option and the item cost are
 * affordable. The keep click sends a save notification when SetInfo allowed it. Until SetInfo has
 * run, a refresh click does nothing and a keep click shows a tip.
 */
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using NetProtocol;
using Config;
using PrireLin.Managers;

public class RareWeaponRefreshMode : MonoBehaviour
{
    public UIButton nRefreshBt;
    public UIButton nKeepBt;
    public List<RareWeaponRefreshModeItem> nItemList = new List<RareWeaponRefreshModeItem>();
    public GameObject nCGPos;
    public UILabel nCGCostNumtxt;
    public GameObject nTipsPos;

    private bool isCanRefresh = false;
    private bool isGoodsHave = false;
    private bool isCanKeep = false;
    /// <summary>
    /// Set to 0 or 1 from the nYustype of the selected option item, and sent as the request type.
    /// </summary>
    private byte RefreshType = 0;
    private RefreshGodWeaponDataCfg cfginfo = null;
    private CommonItemSlot nCommonItem;
    private bool isNone = true;

    void Start () 
	{
        Pool.GetComponent<UIEventListener>(nRefreshBt).onClick = onClickRefreshbt;
        Pool.GetComponent<UIEventListener>(nKeepBt).onClick = onClickKeepbt;
	}

    void onClickRefreshbt(GameObject go)
    {
        // With no config from SetInfo, the click is ignored without a tip.
        if (cfginfo != null)
        {
            isCanRefresh = false;
            bool isShow = true;
            // Only the first active item counts. If none is active, isShow stays true, so the
            // first tip is shown instead of the second.
            foreach (RareWeaponRefreshModeItem page in nItemList)
            {
                if (page.isActive)
                {
                    RefreshType = page.nYustype;
                    // isGoodsHave is true when the config lists no item cost, otherwise it
                    // reflects the item count checked by the last SetInfo call.
                    isCanRefresh = page.isCanRefrsh & isGoodsHave;
                    isShow = false;
                    break;
                }
            }

            if (isCanRefresh)
            {
                GodWeaponPracReq data = new GodWeaponPracReq();
                data.cfg_id = cfginfo.id;
                data.type = RefreshType;
                Facade.Instance.SendNotification(RareWeaponCommand.NAME, data, "RARE_WEAPON_REFRESH_REQ");
            }
            else
            {
                if (isShow)
                {
                    TipsManager.ShowTip("请先选择刷新消耗材料.");
                    return;
                }
                TipsManager.ShowTip("材料不足，无法刷新.");
            }
        }
    }

    void onClickKeepbt(GameObject go)
    {
        // Keeping needs both a config and the flag passed to SetInfo. A null config also ends in
        // the tip.
        if (cfginfo != null && isCanKeep)
        {
            GodWeaponSaveReq data = new GodWeaponSaveReq();
            data.cfg_id = cfginfo.id;
            Facade.Instance.SendNotification(RareWeaponCommand.NAME, data, "RARE_WEAPON_REFRESH_KEEP_REQ");
        }
        else {

            TipsManager.ShowTip("无属性可以保存.");
        }
    }

    public void SetInfo(RefreshGodWeaponDataCfg cfg,bool _isCanKeep)
    {
        cfginfo = cfg;
        isCanKeep = _isCanKeep;
        nKeepBt.gameObject.SetActive(_isCanKeep);
        // Reset to true on every call, so a config with no item cost never blocks a refresh.
        isGoodsHave = true;
        // Only the first costGoods entry is shown and checked. Any other entries are not looked
        // at.
        if(cfg.costGoods.Count > 0)
        {
            // The slot is made on the first call and reused after that. It copies nCGPos's local
            // scale and position and is then moved under nCGPos's parent.
            if (!nCommonItem)
            {
                nCommonItem = UIManager.instance.createItemSlot(nCGPos, UIManager.ObjectType.OT_ITEM);
                nCommonItem.gameObject.transform.localScale = nCGPos.transform.localScale;
                nCommonItem.gameObject.transform.localPosition = nCGPos.transform.localPosition;
                nCommonItem.gameObject.transform.parent = nCGPos.transform.parent;
            }
            nCommonItem.UpdateSlotWithNum(cfg.costGoods[0].goodsId, nTipsPos.transform.localPosition, -1, null, true);
            nCommonItem.border.gameObject.SetActive(true);

            int num = ItemManager.instance.SpecifyItemCount(cfg.costGoods[0].goodsId);
            // NGUI colour tags. For example, owning 3 when 5 are needed gives "[ff0000]3/5" in
            // red, and owning 5 or more gives green.
            string color = "[ff0000]";
            if (num >= cfg.costGoods[0].num)
            {
                color = "[00ff00]";
            }
            isGoodsHave = (num >= cfg.costGoods[0].num);
            nCGCostNumtxt.text = string.Concat(color,num,"/", cfg.costGoods[0].num);
        }

        // Costs are found by type string: the "bind_coin" cost goes to item 0, and the "bind_gold"
        // cost, or its "gold" fallback, goes to item 1.
        GodEquipCurrency bindGold = GetBindCoinGold("bind_coin",cfg);
        GodEquipCurrency gold = GetBindCoinGold("bind_gold", cfg);
        GodEquipCurrency coin = GetBindCoinGold("gold", cfg);

        // isNone is true when neither option is selected, and then both items are updated.
        // Otherwise only the selected item is updated, and the other keeps its earlier cost.
        isNone = !nItemList[0].isActive && !nItemList[1].isActive;
        if (bindGold != null)
        {
            if (nItemList[0].isActive || isNone)
            {
                nItemList[0].SetInfo(bindGold);
            }
        }

        if (gold != null)
        {
            if (nItemList[1].isActive || isNone)
            {
                // If the bind_gold balance is short and the "gold" balance covers the gold cost,
                // item 1 shows the gold cost instead. For example, bind_gold 50 against 100
                // needed, with gold 200 against 100, shows gold. In every other case item 1 shows
                // the bind_gold cost, even if it can't be paid.
                if (PlayerManager.me.bind_gold < gold.num)
                {
                    if (coin != null)
                    {
                        if (PlayerManager.me.gold >= coin.num)
                        {
                            nItemList[1].SetInfo(coin);
                        }
                        else
                        {
                            nItemList[1].SetInfo(gold);
                        }
                    }
                    else
                    {
                        nItemList[1].SetInfo(gold);
                    }
                }
                else
                {
                    nItemList[1].SetInfo(gold);
                }
            }
            
        }
        else if (coin != null)
        {
            // When the config has no "bind_gold" cost, item 1 gets the "gold" cost whether or not
            // it is selected.
            nItemList[1].SetInfo(coin);
        }
    }

    /// <summary>
    /// Returns the first costMoney entry with a matching type. Returns null if the config is null
    /// or no entry matches.
    /// </summary>
    private GodEquipCurrency GetBindCoinGold(string type, RefreshGodWeaponDataCfg cfg)
    {
        if (cfg != null)
        {
            for (int i = 0; i < cfg.costMoney.Count; i++)
            {
                if (cfg.costMoney[i].type == type)
                {
                    return cfg.costMoney[i];
                }
            }
        }
        return null;
    }
}
