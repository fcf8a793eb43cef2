/*
 * Displays one slot of the trade window. changeIcon fills the slot from a TransactionGoods entry,
 * creating the item-slot widget on first use, and clear or sentCance empty it again. When clicking
 * is allowed, a click on the widget calls sentCance. If the slot held an item, sentCance sends a
 * cancel request through TradeCommand and raises "TRADE_CANCE_ITEM" with that item. The sprite
 * name "null" marks an empty slot, and TradePalne checks for it when it searches for a free slot.
 */
using UnityEngine;
using BehaviourMachine;
using PrireLin.Managers;

/// <summary>
/// 交易物品的显示  （一张物品）
/// </summary>
public class TradeIcon : MonoBehaviour
{

    public UISprite   icon; //图片
    public UILabel    text; //物品数量

    public NetProtocol.TransactionGoods item; //物品本身
    public byte pos; // 1号位表示 我自己的位置 二号位表示对方的位置
    private  CommonItemSlot mCommonItemSlot;
    public bool isCanClick = true;

    private void OnClickEvent(GameObject go)
    {
        if (isCanClick)
        {
            sentCance();
        }
    }
    public  void changeIcon(NetProtocol.TransactionGoods ite,bool isDelete)
    {
        if (isDelete)
        {
            clear();
            return;
        }

        Config.Goodscfg cfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(ite.gid);
        // The widget is created once, under the icon's GameObject, and reused by later calls. Its
        // click handler is wired only if isCanClick is true at that first call.
        if (mCommonItemSlot == null)
        {
            mCommonItemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(icon.gameObject, UIManager.ObjectType.OT_ITEM);
            if (isCanClick)
            {
                mCommonItemSlot.OnClickCommonItemSlot = new UIEventListener.VoidDelegate(OnClickEvent);            
            }
        }

        // The widget's local position, moved by +50 on x and -150 on y, is handed to CommonItem. A
        // widget at (0,0) gives (50,-150).
        Vector3 vector = mCommonItemSlot.gameObject.transform.localPosition;
        vector.x = vector.x + 50;
        vector.y = vector.y - 150;

        InvGameItem isItem = new InvGameItem(ite.info);
        isItem.total = (short)ite.num;
        CommonItem cmItem = new CommonItem(isItem, vector, !isCanClick, null);
        text.text = string.Empty;
        mCommonItemSlot.UpdateCommonItemSlot(cmItem);
        mCommonItemSlot.txtItemName.text = string.Empty;
        SetActiveItem(true);
        // Setting a real sprite name marks this slot as occupied for TradePalne.changeIcon, which
        // treats "null" as empty.
        icon.spriteName = cfg.icon;
        item = ite;
    }
    public void sentCance()
    {
        // The display is reset even when no item is held, so a click on an empty slot only clears
        // the view.
        icon.spriteName = "null";
        SetActiveItem(false);
        text.text = string.Empty;

        if (item != null)
        {
            NetProtocol.TransactionCancelGoodsReq canceldata = new NetProtocol.TransactionCancelGoodsReq();
            // The server position is pos minus 4. For example, pos 6 is sent as 2.
            canceldata.postion = (byte)(pos - 4);
            PureMVC.Patterns.Facade.Instance.SendNotification(TradeCommand.NAME,
                                                              canceldata,
                                                              "TRADE_CANCE_GOODS");
            EventManager.instance.DispatchEvent(EventManager.instance, "TRADE_CANCE_ITEM", item);
        }
        item = null; //植空     
    }

    private void SetActiveItem(bool isShow)
    {
        if (mCommonItemSlot != null)
        {
            mCommonItemSlot.gameObject.SetActive(isShow);
        }
    }
    /// <summary>
    /// 清空数据
    /// </summary>
    public  void clear()
    {
        // Unlike sentCance, this empties the slot without sending a cancel request or raising any
        // event.
        icon.spriteName = "null";
        SetActiveItem(false);
        text.text = string.Empty;
        item = null; //植空
    }
}
