/*
 * One buy-back row. SetInfo shows the remaining days and item name, looks up the cost config from
 * the goods' level and subtype, rebuilds the item slot only when a different info object arrives,
 * and then picks which cost to show. UpdateMoney sets isMoneyEnough, which the buy button checks
 * before sending the buy-back request with the stored id; a shortage only shows a tip.
 */
using UnityEngine;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;

public class InsurBuyBackItem : MonoBehaviour
{
    public UIButton nBuyBackBt;
    public UILabel nCostLabel;
    public UILabel nItemNameLabel;
    public UILabel nTimeLabel;
    public UISprite nCostSp;
    public GameObject nPos;
    public GameObject nTipsPos;

    private CommonItemSlot nItems;
    private Config.EquipEquipRepurchaseConfig eqcfg;
    private bool isMoneyEnough;
    /// <summary>
    /// Id sent with BuyBackReq, taken from the last info passed to SetInfo.
    /// </summary>
    private int IDinfo;
    /// <summary>
    /// Reference to the last info shown; a new response object for the same item still rebuilds the
    /// slot.
    /// </summary>
    private PlayerRepurchaseEquipInfo infoLast;

    void Start()
    {
        //注册回调
        Pool.GetComponent<UIEventListener>(nBuyBackBt).onClick = OnClickBuyBack;
    }

    /// <summary>
    /// 处理回赎
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBuyBack(GameObject go)
    {
        // nItems is created only by UpdateCommonItem, so clicks before any non-null SetInfo do
        // nothing.
        if (nItems != null)
        {
            if (isMoneyEnough)
            {
                ManagerTemplate<ItemManager>.instance.BuyBackReq(IDinfo);
            }
            else
            {
                TipsManager.ShowTip("需要消耗的货币不足!无法购回");
            }
        }
    }

    /// <summary>
    /// 设置数据信息
    /// </summary>
    /// <param name="info"></param>
    public void SetInfo(PlayerRepurchaseEquipInfo info)
    {
        if (info != null)
        {
            IDinfo = info.id;
            // Zero or fewer days shows a red "< 1" label instead of a day count.
            if (info.effective_days > 0)
            {
                this.nTimeLabel.text = "保留时间：[00ff00]" + info.effective_days.ToString() + "天[-]";
            }
            else
            {
                this.nTimeLabel.text = "保留时间：[ff0000]" + "< 1天" + "[-]";
            }

            Config.Goodscfg gCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(info.goodsid);
            // The cost config depends only on the goods' level and subtype, not on the individual
            // item.
            eqcfg = ManagerTemplate<ItemManager>.instance.GetBuyBackCfg(gCfg.level, gCfg.subtype);
            this.nItemNameLabel.text = gCfg.name;

            if (infoLast != info)
            {
                UpdateCommonItem(info);
                infoLast = info;
            }

            UpdateMoney();
        }
    }

    private void UpdateMoney()
    {
        string sameCost = string.Empty;
        int cost1 = 0;//绑定铜币
        int cost2 = 0;//绑定元宝
        int cost3 = 0;//普通元宝
        isMoneyEnough = true;

        // Each matching entry overwrites its cost, so if a currency appears twice the last entry
        // wins; unknown currency types are ignored.
        for (int i = 0; i < eqcfg.repurchaseMoney.Count; i++)
        {
            if (eqcfg.repurchaseMoney[i].currencyType == "bind_coin")
            {
                cost1 = eqcfg.repurchaseMoney[i].number;
            }
            else if (eqcfg.repurchaseMoney[i].currencyType == "bind_gold")
            {
                cost2 = eqcfg.repurchaseMoney[i].number;
            }
            else if (eqcfg.repurchaseMoney[i].currencyType == "gold")
            {
                cost3 = eqcfg.repurchaseMoney[i].number;
            }
        }

        //显示消耗、判断是否够钱、显示货币种类
        if (cost1 > 0)
        {
            // Currencies are tried in the order bound coin, bound gold, gold, starting from the
            // first one with a cost. Example: costs 500, 10 and 0, with 300 bound coin and 20
            // bound gold, show 10 with the bound gold icon and leave isMoneyEnough true. With only
            // 5 bound gold, 500 is shown in red with the bound coin icon and isMoneyEnough becomes
            // false.
            if (PlayerManager.me.bind_coin >= cost1)
            {
                this.nCostLabel.text = "[00ff00]" + cost1.ToString() + "[-]";
                this.nCostSp.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName("bind_coin");
            }
            else if (cost2 > 0 && PlayerManager.me.bind_gold >= cost2)
            {
                this.nCostLabel.text = "[00ff00]" + cost2.ToString() + "[-]";
                this.nCostSp.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName("bind_gold");
            }
            else if (cost3 > 0 && PlayerManager.me.gold >= cost3)
            {
                this.nCostLabel.text = "[00ff00]" + cost3.ToString() + "[-]";
                this.nCostSp.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName("gold");
            }
            else
            {
                this.nCostLabel.text = "[ff0000]" + cost1.ToString() + "[-]";
                isMoneyEnough = false;
                this.nCostSp.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName("bind_coin");
            }
        }
        else if (cost2 > 0)
        {
            if (PlayerManager.me.bind_gold >= cost2)
            {
                this.nCostLabel.text = "[00ff00]" + cost2.ToString() + "[-]";
                this.nCostSp.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName("bind_gold");
            }
            else if (cost3 > 0 && PlayerManager.me.gold >= cost3)
            {
                this.nCostLabel.text = "[00ff00]" + cost3.ToString() + "[-]";
                this.nCostSp.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName("gold");
            }
            else
            {
                this.nCostLabel.text = "[ff0000]" + cost2.ToString() + "[-]";
                isMoneyEnough = false;
                this.nCostSp.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName("bind_gold");
            }
        }
        else if (cost3 > 0)
        {
            if (PlayerManager.me.gold >= cost3)
            {
                this.nCostLabel.text = "[00ff00]" + cost3.ToString() + "[-]";
            }
            else
            {
                this.nCostLabel.text = "[ff0000]" + cost3.ToString() + "[-]";
                isMoneyEnough = false;
            }
            // When only gold has a cost, the gold icon is set whether or not the player can afford
            // it.
            this.nCostSp.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName("gold");
        }
        else
        {
            // All three costs at zero, including a config with no entries, means a free buy-back,
            // which counts as affordable.
            this.nCostLabel.text = "[00ff00]免费[-]";
            this.nCostSp.spriteName = "For_Dota!";
        }
    }

    /// <summary>
    /// 更新物品信息
    /// </summary>
    private void UpdateCommonItem(PlayerRepurchaseEquipInfo info)
    {
        InvGameItem iitem = new InvGameItem(info.info);

        CommonItem citem = new CommonItem();
        citem.item = iitem;
        citem.showTipsPlace = this.nTipsPos;

        // The slot is created once per row and then updated in place.
        if (this.nItems == null)
        {
            this.nItems = ManagerTemplate<UIManager>.instance.createItemSlot(this.nPos, UIManager.ObjectType.OT_ITEM);
            this.nItems.gameObject.transform.localPosition = this.nPos.transform.localPosition;
        }

        this.nItems.UpdateCommonItemSlot(citem);
        // The slot's own name label is hidden because nItemNameLabel already shows the name.
        this.nItems.txtItemName.gameObject.SetActive(false);
    }
}
