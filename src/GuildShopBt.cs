/*
 * Represents one shop grid cell. SetInfo binds an item and its owning shop, filling an item slot
 * and the donation price, and OnClick forwards the item to the shop's buy flow.
 */
using UnityEngine;

public class GuildShopBt : MonoBehaviour
{
    public UILabel nItemName;

    public UILabel nMoney;

    public GameObject nPos;

    CommonItemSlot nItemSlot;

    Config.GuildShopItem mGuildShopItem;

    GuildShop mGs;

    public void SetInfo(Config.GuildShopItem gsi, GuildShop gs)
    {
        mGs = gs;
        mGuildShopItem = gsi;
        // The slot is created on first use and reused whenever the cell is rebound.
        if (nItemSlot == null)
        {
            nItemSlot = UIManager.instance.createItemSlot(nPos, UIManager.ObjectType.OT_ITEM);
            nItemSlot.border.gameObject.SetActive(true); // 所有的商店图标都有背景
        }
        nItemSlot.UpdateSlotWithNum(gsi.item.id, Vector3.zero, -1, nItemName,true);
        nMoney.text = gsi.donate.ToString();
    }

    public void OnClick()
    {
        if(mGs != null)
        {
            mGs.ClickBuyBt(mGuildShopItem);
        }
    }
}
