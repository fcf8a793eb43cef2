/*
 * Renders one row of the buy listing and handles its purchase. SetData fills the labels and a
 * lazily created item slot from an AuctionItemInfo. The buy button opens an item tip with a single
 * purchase button and up to two comparisons against equipped items. Confirming checks gold against
 * unit_price. On a shortfall it shows a shortage tip and opens the recharge jump panel. Otherwise
 * it sends the buy request as an AuctionCommand notification and calls AuctionManager.GotoAuction
 * with that manager's stored page info.
 */
using Config;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;
using Phoenix;
using Phoenix.Protocol.Client;


public class SellItem : MonoBehaviour
{
    public GameObject itemContainer;
    public UILabel txtItemName;
    public UILabel txtPrice;
    public UILabel txtSeller;
    public UILabel txtLV;
    public UISprite spIcon;
    public UIButton btnBuy;

    AuctionItemInfo curInfo ;
    /// <summary>
    /// Created once, then scaled to 0.8 on x and y, and reused on every later SetData.
    /// </summary>
    CommonItemSlot itemSlot;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnBuy).onClick = OnClickedBuy;
    }

    void OnClickedBuy(GameObject go)
    {
        if (curInfo == null)
        {
            return;
        }

        InvGameItem item = new InvGameItem(curInfo.info);
        NewNormalTips tips = ManagerTemplate<UIManager>.instance.CreateTips();
        // Only the key "gm" is acted on by clickbt.
        tips.CreateBtList(new string[1] { "购   买" }, new string[1] { "gm" }, clickbt);
        List<InvGameItem> compareItems = ManagerTemplate<ItemManager>.instance.HasEquip(item);
        // One equipped match gets one comparison and two matches get one each with their own
        // labels, index 0 first; any other count shows the tip without comparisons.
        if (compareItems.Count == 1)
        {
            InvGameItem compareItem = compareItems[0];
            tips.AddCompare(compareItem, "佩戴后属性");
        }
        else if (compareItems.Count == 2)
        {
            InvGameItem compareItemR = compareItems[0];
            InvGameItem compareItemL = compareItems[1];
            tips.AddCompare(compareItemR, "对比右手");
            tips.AddCompare(compareItemL, "对比左手");
        }
        tips.ShowTips(item);
    }

    void clickbt(string key, NewNormalTips nnt)
    {
        if (key == "gm")
        {
            ManagerTemplate<UIManager>.instance.CloseTips();
            if (curInfo != null)
            {
                int price = curInfo.unit_price;
                // Only a strictly higher price blocks the purchase; with a price of 100 and
                // exactly 100 gold the buy goes ahead.
                if (price > ManagerTemplate<PlayerManager>.instance.GetPlayerMoney("gold"))
                {
                    string CurrencyKey = "gold_origin";
                    string CurrencyKeyOT = OTManager.instance.GetOT(CurrencyKey);
                    // Tip 2321 receives the currency's display text, looked up from the
                    // "gold_origin" key.
                    TipsManager.ShowTip(2321, new string[1] { CurrencyKeyOT });
                    CloseParam param2 = new CloseParam();
                    // The sell hall panel is named in the close parameter handed to the recharge
                    // jump panel.
                    param2.name = ResConfig.SELL_HALL_PANEL;
                    JumpChargePanel.Show(param2);
                }
                else
                {
                    AuctionBuyReq req = new AuctionBuyReq();
                    req.auction_item_id = curInfo.auction_item_id;
                    // The buy is sent as a notification to AuctionCommand with type
                    // "AUCTION_BUY_REQ" rather than straight through ProtocolManager.
                    PureMVC.Patterns.Facade.Instance.SendNotification(AuctionCommand.NAME, req, "AUCTION_BUY_REQ");
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(
                                ManagerTemplate<AuctionManager>.instance.PageInfoCurrent,
                                ManagerTemplate<AuctionManager>.instance.PageInfoType,
                                ManagerTemplate<AuctionManager>.instance.PageInfoPram);
                }
            }
        }
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="info"></param>
    public void SetData(AuctionItemInfo info)
    {
        this.curInfo = info;
        // show_column1 is parsed as the goods id, and columns 2 to 4 go to the seller, level and
        // price labels as given. The price label therefore shows show_column4, while the gold
        // check uses unit_price.
        Goodscfg goodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(long.Parse(info.show_column1));
        if (itemSlot == null)
        {
            itemSlot = (CommonItemSlot)ManagerTemplate<UIManager>.instance.CreateUIView(UIManager.ObjectType.OT_ITEM, this.itemContainer.gameObject);
            itemSlot.border.gameObject.SetActive(true);
            itemSlot.transform.localScale = new UnityEngine.Vector3(0.8f, 0.8f, 0);
           
        }
        InvGameItem mItem = new InvGameItem(info.info);
        itemSlot.UpdateCommonItemSlot(mItem, true);
        this.txtItemName.text = goodsCfg.goodsName;
        this.txtSeller.text = info.show_column2;
        this.txtLV.text = info.show_column3;
        this.txtPrice.text = info.show_column4;
        this.itemSlot.UpdateEquipCompare();
    }
}
