/*
 * Lets the player choose an inventory item for sale, shows its details, checks the amount and unit
 * price typed in, and sends a put-on-shelf request. mAuctionItem holds the chosen item; while it
 * is null, the input handlers reset their fields. ResetAuctionItemInfo returns every field to that
 * empty state, both on start and after each request. UpdateStoragePage receives the owned items
 * and shows them 30 per page in storage. UpdaatePutInfo switches between the equipment and
 * non-equipment layouts, and the active layout later decides whether an amount is read and a total
 * computed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PureMVC.Patterns;


public class AuctionPutPage : MonoBehaviour
{
    public GameObject AuctionEquip;
    public GameObject AuctionNonEquip;
    public UILabel txtCareer;
    public UILabel txtLevel;
    public UILabel txtQuality;

    public ClonePrefab auctionClone;

    public UILabel txtAuctionName;
    public UILabel txtEquipNormalDes;
    public UILabel txtEquipStrengthenDes;
    public UILabel txtNonEquipDes;
    public UIInput inputAuctionNum;
    public UIInput inputUnitPrice;
    public UILabel txtTotalPrice;
    public AddMinerNum addminerNum;
    private int UnitPrice;
    public UIButton btnPut;

    /// <summary>
    /// Casts whatever auctionClone has instantiated; the instance must be a CommonItemSlot or the
    /// cast throws.
    /// </summary>
    private CommonItemSlot auctionSlot
    {
        get
        {
            return (CommonItemSlot)auctionClone.instance;
        }
    }

    private InvGameItem mAuctionItem;

    private int auctionItemNum = 1;
    public UIButton btnCancelPut;

    public GameObject AuctionSoldPage;

    public UIToggle CancelToggle;

    public UIItemStorage storage;
    //分页
    public UIButton btnNextPage;
    public UIButton btnLastPage;
    public UILabel txtStoragePage;
    //调整滚动条指向最顶端
    public UIToggle togCancelStorage;
    //当前页
    private int currentPage = 1;
    //每页显示个数
    private int pageLength = 30;
    //最大页
    private int maxpage;

    //当前拥有的物品列表
    private List<InvGameItem> mItemList = new List<InvGameItem>();


    // Use this for initialization
    void Start ()
    {
        // Runs before the button wiring, so the page starts with no item chosen and the
        // non-equipment layout shown.
        ResetAuctionItemInfo();

        Pool.GetComponent<UIEventListener>(btnPut).onClick = OnClickbtnPut;
        Pool.GetComponent<UIEventListener>(btnCancelPut).onClick = OnClickbtnCancelPut;
        // AddMinerNum reports changes through this callback, which copies its FinalNum into the
        // amount field.
        addminerNum.OnProvideNumUpdate = OnAddMinerNumChange;
        //分页
        Pool.GetComponent<UIEventListener>(btnNextPage).onClick = OnClickbtnNextPage;
        Pool.GetComponent<UIEventListener>(btnLastPage).onClick = OnClickbtnLastPage;
    }

    void OnClickbtnCancelPut(GameObject go)
    {
        // Cancelling returns to the sold page and requests page 1 with zero arguments, the same
        // values the panel's tabs use.
        Facade.Instance.SendNotification("AUCTION_UPDATE_PAGE_SOLD");
        ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 0, 0);
    }

    //列表显示
    public void UpdateStoragePage(List<InvGameItem> itemlist)
    {
        // The list is kept by reference and sliced again on every page change.
        mItemList = itemlist;
        int itemcount = mItemList.Count;
        maxpage = SimpleCalculator.CalMaxPage(itemcount, pageLength);
        // If the list shrank below the current page, the view moves to the last page, or to page 1
        // when there are no pages.
        if (currentPage > maxpage)
        {
            currentPage = Math.Max(maxpage, 1);
        }
        ShowStoragePage(currentPage);
    }

    private void ShowStoragePage(int page)
    {
        // Page 2 starts at index 30; the count comes from SimpleCalculator.WorkOutPageDataNum for
        // the page, page size and total.
        List<InvGameItem> showlist = mItemList.GetRange((page - 1) * pageLength, SimpleCalculator.WorkOutPageDataNum(page, pageLength, mItemList.Count));
        List<InvGameItem> storageList = new List<InvGameItem>();
        int slot = 1;
        foreach (var itemInfo in showlist)
        {
            // Each shown item is rebuilt from its item info, with location set to its 1-based
            // position on this page, so the first slot of every page is 1.
            InvGameItem auctionItem = new InvGameItem(itemInfo.miteminfo);
            auctionItem.location = Convert.ToInt16(slot);
            slot += 1;
            storageList.Add(auctionItem);
        }
        togCancelStorage.value = true;
        storage.Fill(storageList);
        txtStoragePage.text = page.ToString() + "/" + maxpage.ToString();

        // With no items the page label is cleared instead of showing a page count of zero.
        if (maxpage == 0)
        {
            txtStoragePage.text = string.Empty;
        }
        CheckButton();
    }

    private void CheckButton()
    {
        // btnNextPage moves forward and btnLastPage moves back one page. So on page 1 only next is
        // enabled, and on the final page only back; with one page or none, both are disabled.
        if (maxpage <= 1)
        {
            btnNextPage.isEnabled = false;
            btnLastPage.isEnabled = false;
        }
        else
        {
            if (currentPage == 1)
            {
                btnNextPage.isEnabled = true;
                btnLastPage.isEnabled = false;
            }
            else if (currentPage == maxpage)
            {
                btnNextPage.isEnabled = false;
                btnLastPage.isEnabled = true;
            }
            else
            {
                btnNextPage.isEnabled = true;
                btnLastPage.isEnabled = true;
            }
        }
    }

    void OnClickbtnLastPage(GameObject go)
    {
        // The guards repeat the button rule, so a click at either edge does nothing.
        if (currentPage > 1)
        {
            currentPage--;
            ShowStoragePage(currentPage);
        }
    }

    void OnClickbtnNextPage(GameObject go)
    {
        if (currentPage < maxpage)
        {
            currentPage++;
            ShowStoragePage(currentPage);
        }
    }

    void OnClickbtnPut(GameObject go)
    {
        long inputnumber;
        // The price is parsed as a long up front; anything that does not parse, including an empty
        // field, stops here with a tip.
        if (!long.TryParse(inputUnitPrice.value, out inputnumber))
        {
            TipsManager.ShowTip("输入有误！");
            return;
        }
        if (mAuctionItem != null)
        {
            // A full shelf shows tip 233 and goes back to the sold page through the cancel
            // handler.
            if (ManagerTemplate<AuctionManager>.instance.isSelfAuctionShelfFull())
            {
                TipsManager.ShowTip(233);
                OnClickbtnCancelPut(null);
            }
            else
            {
                if (inputUnitPrice.value == string.Empty)
                {
                    TipsManager.ShowTip(2583);
                    return;
                }
                // A price of zero sends nothing and shows no tip.
                if (mAuctionItem != null && inputnumber != 0)
                {
                    NetProtocol.AuctionPutOnShelvesReq req = new NetProtocol.AuctionPutOnShelvesReq();
                    req.item_id = mAuctionItem.miteminfo.id;
                    // Only the non-equipment layout reads an amount, which must parse as a byte
                    // (0-255); equipment always sends 1.
                    if (AuctionNonEquip.activeInHierarchy)
                    {
                        req.item_num = byte.Parse(inputAuctionNum.value);
                    }
                    else
                    {
                        req.item_num = 1;
                    }
                    req.unit_price = long.Parse(inputUnitPrice.value);
                    // The request goes through the command named AuctionCommand.NAME with
                    // AUCTION_PUT_ON_SHELVE as the notification type. The form is then cleared, so
                    // an item has to be chosen again before the next request.
                    Facade.Instance.SendNotification(AuctionCommand.NAME, req, "AUCTION_PUT_ON_SHELVE");
                    ResetAuctionItemInfo();
                }
                
            }            
        }
        else
        {
            TipsManager.ShowTip(2584);
        }
    }

    void OnAddMinerNumChange(GameObject go)
    {
        // Without a chosen item, the AddMinerNum value is ignored.
        if (mAuctionItem != null)
        {
            inputAuctionNum.value = addminerNum.FinalNum.ToString();
        }
    }

    //Add Event 
    public void OnUnitPriceChange()
    {
        if (mAuctionItem != null)
        {
            if (inputUnitPrice.value != string.Empty)
            {
                // A minus sign, or a value that parses to zero, resets the field to 0 and returns
                // before the total is recomputed.
                if (inputUnitPrice.value.Contains("-"))
                {
                    inputUnitPrice.value = "0";
                    return;
                }
                else if (int.Parse(inputUnitPrice.value) == 0)
                {
                    inputUnitPrice.value = "0";
                    return;
                }
                int valueinput = int.Parse(inputUnitPrice.value);
                // Prices above 999999 are capped, so typing 1234567 leaves 999999 in the field,
                // and the total uses that value.
                if (valueinput > 999999)
                {
                    inputUnitPrice.value = "999999";
                }
                else if (valueinput < 0)
                {
                    inputUnitPrice.value = "0";
                }
            }
        }
        else
        {
            // With no item chosen, the field goes back to the input's default text.
            inputUnitPrice.value = inputUnitPrice.defaultText;
        }
        
        UpdateTotalPrice();
    }

    public void OnInputAuctionNumChange()
    {
        if (mAuctionItem != null)
        {
            if (inputAuctionNum.value != string.Empty)
            {
                // A minus sign sets the amount to 0 and returns without updating the total.
                if (inputAuctionNum.value.Contains("-"))
                {
                    inputAuctionNum.value = "0";
                    return;
                }
                int valueinput = int.Parse(inputAuctionNum.value);
                // Keeps the amount between 1 and the stack total: with a total of 20, typing 50
                // becomes 20 and typing 0 becomes 1.
                if (valueinput > mAuctionItem.miteminfo.total)
                {
                    inputAuctionNum.value = mAuctionItem.miteminfo.total.ToString();                    
                }
                else if (valueinput <= 0)
                {
                    inputAuctionNum.value = "1";
                }
            }
        }
        else
        {
            inputAuctionNum.value = "0";
        }
        UpdateTotalPrice();
    }

    private void UpdateTotalPrice()
    {
        if (mAuctionItem != null)
        {
            // The equipment layout and an empty amount both leave the total label as it was.
            if (!AuctionNonEquip.activeInHierarchy || inputAuctionNum.value == string.Empty)
            {
                return;
            }
            int auctionnumber = int.Parse(inputAuctionNum.value);
            // Validate passes the price text through the input's own validation; an empty result
            // leaves the total unchanged.
            string unitprice = inputUnitPrice.Validate(inputUnitPrice.value);
            if (unitprice == string.Empty)
            {
                return;
            }
            int unitpricenumber = int.Parse(unitprice);
            // The total is amount times unit price in int arithmetic, so 5 at 120 passes 600 to
            // the AUCTION_TOTAL_PRICE template.
            txtTotalPrice.text = PrireLin.Managers.OTManager.instance.GetOT("AUCTION_TOTAL_PRICE", new string[] {(auctionnumber*unitpricenumber).ToString() });
        }
        else
        {
            txtTotalPrice.text = string.Empty;
        }
        
    }

    /// <summary>
    /// Makes item the sale candidate. Item type 1 gets the equipment layout and every other type
    /// the non-equipment one; both then get the shared name, career, level and quality lines.
    /// </summary>
    public void UpdaatePutInfo(InvGameItem item)
    {
        mAuctionItem = item;


        switch (item.itemcfg.type)
        {
            case 1:
                UpdatePutEquip(item);
                break;
            default:
                UpdatePutNonEquip(item);
                break;
        }
        UpdateCommonDes(item);
    }

    private void UpdatePutEquip(InvGameItem item)
    {
        AuctionEquip.SetActive(true);
        AuctionNonEquip.SetActive(false);
        TipsContent contentinfo = Tips.FormatTipsContent(item, -1, false);
        txtEquipNormalDes.text = contentinfo.tipsProperty + "\n" + contentinfo.tipsRandomProperty;
        txtEquipStrengthenDes.text = contentinfo.tipsStrengthenProperty;

    }

    private void UpdatePutNonEquip(InvGameItem item)
    {
        AuctionEquip.SetActive(false);
        AuctionNonEquip.SetActive(true);
        txtNonEquipDes.text = item.itemcfg.intro;
        // The amount starts at the full stack, and AddMinerNum is initialised with the stack total
        // for both of its arguments.
        inputAuctionNum.value = item.miteminfo.total.ToString();
        addminerNum.InitAddMinerNum(item.miteminfo.total,item.miteminfo.total);
    }

    private void UpdateCommonDes(InvGameItem item)
    {
        if (item != null)
        {
            CommonItem commonitem = new CommonItem();
            commonitem.item = item;
            commonitem.isNeedTips = false;
            commonitem.isGradientItemName = true;
            commonitem.itemNameLabel = txtAuctionName;
            auctionSlot.UpdateCommonItemSlot(commonitem);

            // Career 0 or the player's own career shows green, any other career red; the bracketed
            // hex codes are inline label colour markup.
            if (item.itemcfg.career == 0 || item.itemcfg.career == PlayerManager.me.career)
            {
                txtCareer.text = "[00ff00]" + PrireLin.Managers.OTManager.instance.GetOT("career" + item.itemcfg.career.ToString());
            }
            else
            {
                txtCareer.text = "[ff0000]" + PrireLin.Managers.OTManager.instance.GetOT("career" + item.itemcfg.career.ToString());
            }
            // The level shows red only when it exceeds the player's level; an equal level shows
            // green.
            if (item.itemcfg.level > PlayerManager.me.lv)
            {
                txtLevel.text = "[ff0000]" + PrireLin.Managers.OTManager.instance.GetOT("COMMON_ITEM_LV", new string[] { item.itemcfg.level.ToString()});
            }
            else
            {
                txtLevel.text = "[00ff00]" + PrireLin.Managers.OTManager.instance.GetOT("COMMON_ITEM_LV", new string[] { item.itemcfg.level.ToString() });
            }

            // The quality text is coloured with the code ItemManager returns for this item config
            // and named by the COLOR_ key for its colour value.
            string itemcolor = ManagerTemplate<ItemManager>.instance.GetColorCode(item.itemcfg);
            txtQuality.text = "[" + itemcolor + "]" + PrireLin.Managers.OTManager.instance.GetOT("COLOR_" + item.itemcfg.color.ToString());
        }
        else
        {
            // A null item falls back to the reset state.
            ResetAuctionItemInfo();
        }       
    }

    /// <summary>
    /// Only the unit price input and the total label are null-checked here; every other field used
    /// below must be assigned before Start calls this.
    /// </summary>
    public void ResetAuctionItemInfo()
    {
        mAuctionItem = null;
        if(inputUnitPrice!=null)
            inputUnitPrice.value = string.Empty;
        if (txtTotalPrice != null)
            txtTotalPrice.text = string.Empty;
        AuctionEquip.SetActive(false);
        // The reset state shows the non-equipment layout with amount 0 and AddMinerNum initialised
        // to zero.
        AuctionNonEquip.SetActive(true);
        txtNonEquipDes.text = string.Empty;
        inputAuctionNum.value = "0";
        addminerNum.InitAddMinerNum(0,0);
        auctionSlot.ResetSlotStyle();
        txtCareer.text = string.Empty;
        txtLevel.text = string.Empty;
        txtQuality.text = string.Empty;
        txtAuctionName.text = string.Empty;
    }

}
