/*
 * Collects gems into a quick-sell list and sells them in one request. Two lists are kept in step
 * by item id. sellitemlist holds the id and count entries sent to the server, and itemlist holds
 * display copies filled into the storage grid. AddSoldItem and RemoveSoldItem update both lists,
 * refill the grid and recompute the total price label, while ClearQuickShop and _Dispose reset
 * them.
 */
using UnityEngine;
using System.Collections.Generic;

public class GemSoldPage : Panel
{
    public UIButton btnClose;

    public UIButton btnQuickSold;

    public UILabel txtPrice;

    public UIItemStorage storage;
    public GameObject tipsPlace;

    private List<NetProtocol.SellGoodsType> sellitemlist = new List<NetProtocol.SellGoodsType>();
    private List<InvGameItem> itemlist = new List<InvGameItem>();

    public List<InvGameItem> Itemlist
    {
        get { return itemlist; }
    }
    protected override void _FirstInit()
    {
        txtPrice.text = "0";
        Pool.GetComponent<UIEventListener>(btnQuickSold).onClick = OnClickbtnQuickSold;
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
        
    }

    void OnClickbtnClose(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Gem/GemShopPanel");
        PureMVC.Patterns.Facade.Instance.SendNotification("GEM_CLOSE_SOLD_PAGE");

    }
    public override void _RefreshPanel()
    {
        PureMVC.Patterns.Facade.Instance.SendNotification("GEM_REF_SOLD_PAGE");
    }

    protected override void _Dispose()
    {
        // New lists are created rather than cleared, so a list earlier handed out through Itemlist
        // keeps its contents.
        sellitemlist = new List<NetProtocol.SellGoodsType>();
        itemlist = new List<InvGameItem>();
    }

    void OnClickbtnQuickSold(GameObject go)
    {
        // Nothing is sent when the list is empty, and ToArray passes the entries as they stand at
        // click time.
        if (sellitemlist.Count > 0)
        {
            NetProtocol.GoodsSellGoodsReq req = new NetProtocol.GoodsSellGoodsReq();
            req.sell_goods_list = sellitemlist.ToArray();
            PureMVC.Patterns.Facade.Instance.SendNotification(
                BackPackCommand.NAME, req, "BACKPACK_SELL_ITEMS");
        }
    }

    public void AddSoldItem(TradeItem item)
    {
        // Items already in the list by id are ignored, so choosing the same gem twice adds it
        // once, with its first count.
        int index = itemlist.FindIndex(e => e.miteminfo.id == item.titem.miteminfo.id);
        if (index == -1)
        {
            NetProtocol.SellGoodsType seltype = new NetProtocol.SellGoodsType();
            seltype.id = item.titem.miteminfo.id;
            seltype.num = (short)item.tnum;
            sellitemlist.Add(seltype);

            InvGameItem soldItem = new InvGameItem(item.titem.miteminfo);
            // The location is chosen before the copy is added and the grid is refilled, because
            // FindEmptyLocation reads the grid's current contents.
            soldItem.location = (short)FindEmptyLocation();
            soldItem.total = (short)item.tnum;
            itemlist.Add(soldItem);

            storage.isNeedPress3 = true;
            storage.Fill(itemlist);
            // The scroll view is reset only when the first item arrives.
            if (itemlist.Count <= 1)
            {
                storage.ResetScrollView();
            }

            int totalprice = CalTotalPrice(itemlist);
            string price = string.Empty;
            price = FormatPrice(totalprice);

            txtPrice.text = price;

        }
    }

    /// <summary>
    /// Returns the first 1-based slot with no item. With slots 1 and 2 filled and slot 3 empty it
    /// returns 3, and with every slot filled it returns 0.
    /// </summary>
    private int FindEmptyLocation()
    {
        int targetloc = 0;
        for (int i = 1; i <= storage.slotlist.Count; i++)
        {
            if (storage.GetItem(i) == null)
            {
                targetloc = i;
                break;
            }
        }
        return targetloc;
    }

    public void RemoveSoldItem(InvGameItem item)
    {
        NetProtocol.SellGoodsType seltype = sellitemlist.Find(e => e.id == item.miteminfo.id);
        if (seltype != null)
        {
            sellitemlist.Remove(seltype);
        }

        int index = itemlist.FindIndex(e => e.miteminfo.id == item.miteminfo.id);
        if (index != -1)
        {
            itemlist.RemoveAt(index);
        }

        storage.isNeedPress3 = true;
        storage.Fill(itemlist);

        int totalprice = CalTotalPrice(itemlist);

        txtPrice.text = FormatPrice(totalprice);
    }

    private int CalTotalPrice(List<InvGameItem> list)
    {
        int totalprice = 0;
        foreach (InvGameItem item in list)
        {
            // Sell price times count, per entry. For example, 300 × 5 plus 200 × 2 gives 1900.
            totalprice += item.itemcfg.sellPrice * item.total;
        }
        return totalprice;
    }

    private string FormatPrice(int price)
    {
        string targetprice = price.ToString();
        // Only values above 10000 are shortened, so 10000 itself stays "10000". 25000 becomes 2.5
        // followed by the localized TENTHOUSAND text, with rounding to two decimals.
        if (price > System.Math.Pow(10, 4))
        {
            float tenThousands = price / (float)System.Math.Pow(10, 4);
            targetprice = System.Math.Round((double)tenThousands, 2).ToString() + PrireLin.Managers.OTManager.instance.GetOT("TENTHOUSAND");
        }
        return targetprice;
    }

    public void ClearQuickShop()
    {
        txtPrice.text = "0";
        sellitemlist = new List<NetProtocol.SellGoodsType>();
        itemlist = new List<InvGameItem>();
        storage.isNeedPress3 = false;
        storage.Fill(itemlist);
    }
}
