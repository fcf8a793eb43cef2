/*
 * Drives the shelf panel of the auction screen. Start wires NGUI button listeners, and the panel
 * tracks one selected AuctionItemInfo. Buy or take-down requests go through the PureMVC facade to
 * AuctionCommand, with a type string naming the action. SelectItem and ClearItem are paired entry
 * points: one shows the buy and off buttons for a selected item, the other shows the placeholder
 * and sort group. The sale log text is rebuilt from AuctionManager's log list whenever the
 * component is enabled, and several resets are deferred with Invoke so they land a fraction of a
 * second after the call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NetProtocol;
using PureMVC.Patterns;
using PrireLin.Managers;
using Config;

public class AuctionShelfPage : MonoBehaviour
{
    /// <summary>
    /// Item chosen through SelectItem; null means nothing is selected, and the buy and off handlers
    /// then do nothing.
    /// </summary>
    private AuctionItemInfo mSelectItem;
    public UIButton btnOff;
    public UIButton btnBuy;
    public UIButton btnBack;
    public UIButton btnForward;
    public UIButton btnSortlist;
    public UIButton btnReturn;
    public UILabel txtPage;
    public UILabel txtGold;
    public UISprite spSortCat;
    public GameObject sortButtonGroup;
    public UIToggle togCancelSort;
    public GameObject soldMainPage;
    public GameObject soldLogPage;
    public UILabel txtLog;
    public UILabel txtAuctionLog;
    public UIToggle CancelToggle;
    public UIToggle CancelTimeToggle;
    public GameObject AuctionPutPage;
    public UIButton btnActivePutPage;
    public GameObject FakePutPagePart;


    private List<AuctionItemInfo> mAuctionInfoList = new List<AuctionItemInfo>();

    public List<UIButton> sortButtonList = new List<UIButton>();

    // Use this for initialization
    void Start()
    {
        BindBtnFunction();
    }

    /// <summary>
    /// Runs each time the component is enabled, so the log text is rebuilt from the current
    /// AuctionManager log list every time the panel is shown again.
    /// </summary>
    void OnEnable()
    {
        ShowLog();
    }

    private void BindBtnFunction()
    {
        if (btnOff != null)
        {
            Pool.GetComponent<UIEventListener>(btnOff).onClick = this.OnClickbtnOff;
            btnOff.gameObject.SetActive(false);
        }

        if (btnBuy != null)
        {
            Pool.GetComponent<UIEventListener>(btnBuy).onClick = this.OnClickbtnBuy;
            btnBuy.gameObject.SetActive(false);
        }

        // Uses += so any click handler already on these listeners is kept, whereas the other
        // buttons assign with = and replace whatever handler was there.
        sortButtonList.ForEach(m => Pool.GetComponent<UIEventListener>(m).onClick += this.OnClickbtnSort);

        if (btnReturn != null)
        {
            Pool.GetComponent<UIEventListener>(btnReturn).onClick = this.OnClickbtnReturn;
        }

        if (btnActivePutPage != null)
        {
            Pool.GetComponent<UIEventListener>(btnActivePutPage).onClick = this.OnClickbtnActivePutPage;
        }

    }

    private void OnClickbtnActivePutPage(GameObject go)
    {
        // When the player's own shelf is full, tip 233 is shown and this panel stays; otherwise
        // the put page is shown in its place.
        if (AuctionManager.instance.isSelfAuctionShelfFull())
        {
            TipsManager.ShowTip(233);
        }
        else
        {
            AuctionPutPage.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }

    private void OnClickbtnReturn(GameObject go)
    {
        soldMainPage.SetActive(true);
        soldLogPage.SetActive(false);
    }

    private void OnClickbtnLog(GameObject go)
    {
        soldMainPage.SetActive(false);
        soldLogPage.SetActive(true);
    }




    private void OnClickbtnSort(GameObject go)
    {

    }

    private void OnClickbtnSortlist(GameObject go)
    {

        // activeInHierarchy is false when any parent is inactive, in which case this sets the
        // group active even if its own flag is already true.
        if (sortButtonGroup.activeInHierarchy == true)
        {
            sortButtonGroup.SetActive(false);
        }
        else
        {
            sortButtonGroup.SetActive(true);
        }
    }


    public void ResetSortStatus()
    {
        togCancelSort.value = false;
        // Invoke finds the method by its name string, so renaming ResetSortStatus_Child stops the
        // reset without a compile error; the toggle passes through false and ends at true 0.2
        // seconds later.
        Invoke("ResetSortStatus_Child", 0.2f);
    }

    private void ResetSortStatus_Child()
    {
        togCancelSort.value = true;
    }


    public void UpdatePage()
    {
        ClearShelf();
    }

    private void ClearShelf()
    {
        ClearItem();
    }


    public void SelectItem(AuctionItemInfo item)
    {
        if (FakePutPagePart != null)
        {
            FakePutPagePart.SetActive(false);
        }

        // SelectItem and ClearItem set the same objects to opposite states; a change to one needs
        // the matching change in the other.
        mSelectItem = item;
        if (sortButtonGroup != null)
        {
            sortButtonGroup.SetActive(false);
        }

        if (btnBuy != null)
        {
            btnBuy.gameObject.SetActive(true);
        }

        if (btnOff != null)
        {
            btnOff.gameObject.SetActive(true);
        }
    }

    public void ClearItem()
    {
        if (FakePutPagePart != null)
        {
            FakePutPagePart.SetActive(true);
        }

        mSelectItem = null;
        if (sortButtonGroup != null)
        {
            sortButtonGroup.SetActive(true);
        }
        if (btnBuy != null)
        {
            btnBuy.gameObject.SetActive(false);
        }

        if (btnOff != null)
        {
            btnOff.gameObject.SetActive(false);
        }

        if (CancelToggle != null)
        {
            CancelToggle.isNeedReset = true;
        }

        // ResetShelfTog sets CancelToggle to true 0.1 seconds after isNeedReset has been raised,
        // again looked up by method name.
        Invoke("ResetShelfTog", 0.1f);
    }

    private void ResetShelfTog()
    {
        if (CancelToggle != null)
        {
            CancelToggle.value = true;
        }
    }

    private void OnClickbtnOff(GameObject go)
    {
        if (mSelectItem != null)
        {
            AuctionPutOffShelvesReq req = new AuctionPutOffShelvesReq();
            req.auction_item_id = mSelectItem.auction_item_id;
            Facade.Instance.SendNotification(AuctionCommand.NAME, req, "AUCTION_PUT_OFF_SHELVE");
        }
    }


    private void OnClickbtnBuy(GameObject go)
    {
        if (mSelectItem != null)
        {
            // Total cost is unit price times quantity: 50 per unit for 3 units gives 150, and with
            // 120 gold the tip is shown and no request is sent.
            int _costGold = mSelectItem.unit_price * mSelectItem.num;
            if (_costGold > PlayerManager.instance.GetPlayerMoney("gold"))
            {
                string key = "gold_origin";
                string content = OTManager.instance.GetOT(key);
                TipsManager.ShowTip(2321, new string[] { content });
                return;
            }
            AuctionBuyReq req = new AuctionBuyReq();
            req.auction_item_id = mSelectItem.auction_item_id;
            Facade.Instance.SendNotification(AuctionCommand.NAME, req, "AUCTION_BUY_REQ");
        }
    }


    private void ShowLog()
    {
        if (txtLog != null)
        {
            string log = string.Empty;
            foreach (AuctionLog item in AuctionManager.instance.loglist)
            {
                Goodscfg cfg = ItemManager.instance.GetGoodsCfg(item.item_type);

                DateTime _time = TimeManager.GetTime(item.op_time.ToString());

                string act_date = OTManager.instance.GetOT("COMMON_DATE_1", _time.Month.ToString(), _time.Day.ToString());

                // Only op_type 1, a buy line with the player name, and 2, a sale line with the
                // price, produce text; any other type adds nothing.
                switch (item.op_type)
                {
                    case 1:
                        string buyContent = OTManager.instance.GetOT("AUCTION_BUY_LOG", act_date, item.player_name, cfg.goodsName, item.num.ToString());
                        log += buyContent + "\n";
                        break;
                    case 2:
                        string soldContent = OTManager.instance.GetOT("AUCTION_SOLD_LOG", act_date, cfg.goodsName, item.num.ToString(), item.price.ToString());
                        log += soldContent + "\n";
                        break;
                }
            }
            txtLog.text = log;
        }
    }
}
