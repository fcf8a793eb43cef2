/*
 * Renders one entry of the player's own auction log. It shows the goods name looked up by
 * item_type, the counterpart player's name, a signed and colored price, and the operation's month
 * and day. The item slot is created on the first call and reused.
 */
using Config;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;
using System;
using UnityEngine;
using Phoenix;

public class SellLogItem : MonoBehaviour
{
    public GameObject itemContainer;
    public UILabel txtItemName;
    public UILabel txtPrice;
    public UILabel txtBuyer;
    public UILabel txtTime;
    public UISprite spIcon;

    AuctionLog curInfo;
    CommonItemSlot itemSlot;

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="info"></param>
    public void SetData(AuctionLog info)
    {
        this.curInfo = info;
        Goodscfg goodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(info.item_type);
        if (itemSlot == null)
        {
            itemSlot = (CommonItemSlot)ManagerTemplate<UIManager>.instance.CreateUIView(UIManager.ObjectType.OT_ITEM, this.itemContainer.gameObject);
            itemSlot.border.gameObject.SetActive(true);
            itemSlot.transform.localScale = new UnityEngine.Vector3(0.8f, 0.8f, 0);

        }
        itemSlot.UpdateSlotWithLocalNameLabel(goodsCfg.id, info.num, this.gameObject);
        this.txtItemName.text = goodsCfg.goodsName;
        this.txtBuyer.text = info.player_name;
        // op_type 1 gives a red minus sign and any other value a green plus sign, as NGUI color
        // tags; for example, price 50 with op_type 1 gives "[ff4444]-50".
        txtPrice.text = info.op_type != 1 ? "[00ff00]+" + info.price.ToString() : "[ff4444]-" + info.price.ToString();
        // op_time passes through its string form to TimeManager.GetTime, and only the month and
        // day go into the COMMON_DATE_1 text.
        DateTime left = TimeManager.GetTime(info.op_time.ToString());
        string time = OTManager.instance.GetOT("COMMON_DATE_1", left.Month.ToString(), left.Day.ToString());
        this.txtTime.text = time;

    }
}
