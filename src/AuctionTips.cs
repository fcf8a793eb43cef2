/*
 * Shows a detail popup for one auction listing and lets the player buy it. ShowTips takes the
 * prefab from Pool under the given parent and fills it from the AuctionItemInfo, and the base
 * class's _OnShowTips hook binds the buy and cancel buttons. Buying checks the total cost against
 * the player's gold. It then either opens the charge panel or sends AUCTION_BUY_REQ and reloads
 * the current auction page, and it closes the popup in both cases.
 */
using UnityEngine;
using NetProtocol;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PrireLin.Managers;

public class AuctionTips : Tips
{
    public UIButton btnBuy;
    public UIButton btnCancel;
    public ClonePrefab showClone;
    public UILabel txtShowName;
    public UILabel txtPrice;
    public UILabel txtCareer;
    public UILabel txtLevel;
    public UILabel txtQuality;
    public UILabel txtItemDes;

    AuctionItemInfo mAuctionItem;

    /// <summary>
    /// Casts whatever showClone has instantiated; the cast throws if that instance is not a
    /// CommonItemSlot.
    /// </summary>
    private CommonItemSlot showitemslot { get { return (CommonItemSlot)showClone.instance; } }

    protected override void _OnShowTips()
    {
        Pool.GetComponent<UIEventListener>(btnBuy).onClick = this.OnClickbtnBuy;
        Pool.GetComponent<UIEventListener>(btnCancel).onClick = this.OnClickbtnCancel;
    }

    private void OnClickbtnBuy(GameObject go)
    {
        if (mAuctionItem != null)
        {
            int _costGold = mAuctionItem.unit_price * mAuctionItem.num;
            if (_costGold > PlayerManager.instance.GetPlayerMoney("gold"))
            {
                string key = "gold_origin";
                string content = OTManager.instance.GetOT(key);
                TipsManager.ShowTip(2321, new string[] { content });

                CloseParam _close = new CloseParam();
                _close.name = ResConfig.SELL_HALL_PANEL;
                JumpChargePanel.Show(_close);
            }
            else
            {
                AuctionBuyReq req = new AuctionBuyReq();
                req.auction_item_id = mAuctionItem.auction_item_id;
                Facade.Instance.SendNotification(AuctionCommand.NAME, req, "AUCTION_BUY_REQ");
                // Re-requests the page the player is viewing, with the page, type and parameter
                // AuctionManager last stored, right after the buy is sent.
                AuctionManager.instance.GotoAuction(AuctionManager.instance.PageInfoCurrent, AuctionManager.instance.PageInfoType, AuctionManager.instance.PageInfoPram);
            }
        }
        // Runs whether or not an item was set or the purchase went ahead, so any click on buy
        // closes the popup.
        ClearTips();
    }

    private void OnClickbtnCancel(GameObject go)
    {
        ClearTips();
    }

    #region Public Function
    public static AuctionTips ShowTips(AuctionItemInfo auctionItem, Transform place)
    {
        GameObject go = Pool.Get("UI/Prefab/Auction/AuctionTips", place);
        AuctionTips tips = go.GetComponent<AuctionTips>();
        tips.UpdateAuctionTipsContent(auctionItem);
        return tips;
    }
    #endregion

    private void UpdateAuctionTipsContent(AuctionItemInfo auctionItem)
    {
        mAuctionItem = auctionItem;
        InvGameItem item = new InvGameItem(auctionItem.info);
        UpdateCommonDes(item);
        TipsContent _tipsContent = FormatTipsContent(item, -1, false, null);
        txtTipsProperty.text = _tipsContent.tipsProperty + "\n" + _tipsContent.tipsOtherInfo + "\n" + _tipsContent.tipsRandomProperty;
        txtTipsStrengthenProperty.text = _tipsContent.tipsStrengthenProperty;
        txtItemDes.text = string.Empty;
        // The price shown is the lot total, unit price times count: 20 each for 5 gives 100, the
        // same amount the buy check compares with gold.
        txtPrice.text = (auctionItem.unit_price * auctionItem.num).ToString();
    }

    private void UpdateCommonDes(InvGameItem item)
    {
        if (item != null)
        {
            CommonItem _com = new CommonItem();
            _com.item = item;
            _com.isNeedTips = false;
            _com.isGradientItemName = true;
            _com.itemNameLabel = txtShowName;
            showitemslot.UpdateCommonItemSlot(_com);

            // NGUI colour tags: green when the item's career is 0 or the player's own, red
            // otherwise; the level line below is red only when the item's level is above the
            // player's.
            if (item.itemcfg.career == 0 || item.itemcfg.career == PlayerManager.me.career)
            {
                txtCareer.text = "[00ff00]" + OTManager.instance.GetOT("career" + item.itemcfg.career.ToString());
            }
            else
            {
                txtCareer.text = "[ff0000]" + OTManager.instance.GetOT("career" + item.itemcfg.career.ToString());
            }

            if (item.itemcfg.level > PlayerManager.me.lv)
            {
                txtLevel.text = "[ff0000]" + OTManager.instance.GetOT("COMMON_ITEM_LV", item.itemcfg.level.ToString());
            }
            else
            {
                txtLevel.text = "[00ff00]" + OTManager.instance.GetOT("COMMON_ITEM_LV", item.itemcfg.level.ToString());
            }

            string code = ItemManager.instance.GetColorCode(item.itemcfg);
            txtQuality.text = "[" + code + "]" + OTManager.instance.GetOT("COLOR_" + item.itemcfg.color.ToString());
        }
    }
}
