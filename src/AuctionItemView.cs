/*
 * Shows one slot of the player's own auction listings. SetData either fills the slot from an
 * AuctionItemInfo or switches it to its empty-slot look. Clicking the tips button on a filled slot
 * opens an item tip with one action button, and that button sends a put-off-shelves request for
 * the item now shown. curInfo links the display to the click handlers.
 */
using PureMVC.Patterns;
using Phoenix;
using NetProtocol;
using Config;
using UnityEngine;
using PrireLin.Managers;
using Phoenix.Protocol.Client;

public class AuctionItemView : MonoBehaviour
{
    public GameObject itemPlace;
    public UILabel txtItemName;
    public UILabel txtSoldGold;
    public UIButton btnShowTips;
    public GameObject spNullTips;
    public GameObject spBg;
    public GameObject bg;
    public GameObject bg1;

    /// <summary>
    /// Created on the first SetData call that has data and reused afterwards, so repeated refreshes
    /// don't stack extra slot widgets under itemPlace.
    /// </summary>
    CommonItemSlot itemSlot;

    private AuctionItemInfo curInfo;


    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnShowTips).onClick = OnClickShowTips;
    }

    void OnClickShowTips(GameObject go)
    {
        // An empty slot has nothing to show, so the click is ignored.
        if (curInfo == null)
        {
            return;
        }
        InvGameItem item = new InvGameItem(curInfo.info);      
        NewNormalTips tips = ManagerTemplate<UIManager>.instance.CreateTips();
        // Labels and keys pair by index; clickbt acts only on the key "xj".
        tips.CreateBtList(new string[1] { "下  架" }, new string[1] { "xj" },clickbt);
        tips.ShowTips(item);
    }

    void clickbt(string key, NewNormalTips nnt)
    {
        if (key == "xj")
        {
            // The tip closes before the request is sent, and the request carries only the auction
            // id of the item this slot currently holds.
            ManagerTemplate<UIManager>.instance.CloseTips();
            AuctionPutOffShelvesReq req = new AuctionPutOffShelvesReq();
            req.auction_item_id = curInfo.auction_item_id;
            ProtocolManager.instance.SendMessage(41023, req);
        }
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="info"></param>
    public void SetData(AuctionItemInfo info = null)
    {
        this.curInfo = info;
        if (this.curInfo != null)
        {
            // show_column1 is parsed as the goods config id; a non-numeric value throws
            // FormatException.
            Goodscfg goodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(long.Parse(info.show_column1));
            if (itemSlot == null)
            {
                itemSlot = (CommonItemSlot)ManagerTemplate<UIManager>.instance.CreateUIView(UIManager.ObjectType.OT_ITEM, this.itemPlace.gameObject);
                itemSlot.border.gameObject.SetActive(true);
            }
            InvGameItem mItem = new InvGameItem(info.info);
            itemSlot.UpdateCommonItemSlot(mItem, true);
            this.txtItemName.text = goodsCfg.goodsName;
            this.txtSoldGold.text = info.unit_price.ToString();
            this.SetViewStyle(true);
        }
        else
        {
            // A null argument also clears curInfo, so later clicks on the tips button do nothing;
            // the labels keep their old text but are hidden.
            this.SetViewStyle(false);
        }
    }

    /// <summary>
    /// 显示物品信息或空位提示
    /// </summary>
    /// <param name="isShow"></param>
    private void SetViewStyle(bool isShow)
    {
        this.txtItemName.gameObject.SetActive(isShow);
        this.txtSoldGold.gameObject.SetActive(isShow);
        this.bg.SetActive(isShow);
        this.bg1.SetActive(isShow);
        this.itemPlace.SetActive(isShow);
        this.spNullTips.gameObject.SetActive(!isShow);
    }

}
