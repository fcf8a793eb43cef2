/*
 * Drives the hall's buy page. Start builds the navigation buttons from SellManager's config and
 * hooks up the search button and the page control. A page change sends GET_AUCTION_INFO_BY_PAGE
 * with the current page. UpdateData fills the listing from an AuctionInfoResp using a growing pool
 * of SellItem rows. ShowWaitView and Update run a wait overlay that hides itself after 30 frames.
 */
using Config;
using Com.Game.Data;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SellPageBuy : UIViewBase,IViewDataUpdate
{
    public GameObject navButton;
    public UITable tableGroup;
    public UIGrid gridItemList;
    public GameObject itemTemplate;
    public UIScrollView scrollView;
    public PageGroupView pageView;
    public GameObject notFoundTips;
    public UIButton btnSearch;
    List<SellItem> sellItemList = new List<SellItem>();
    /// <summary>
    /// Keyed by typeNo. The first config with a typeNo creates its nav button, and later configs
    /// with that typeNo only add sub buttons to it. For example, two configs with typeNo 2 and a
    /// non-zero type give one nav button with two sub buttons.
    /// </summary>
    Dictionary<int, GameObject> subButtonDict = new Dictionary<int, GameObject>();
    /// <summary>
    /// Kept so that ShowWaitView(false) can decide whether to show the not-found tip.
    /// </summary>
    AuctionInfoResp lastRespData;
    /// <summary>
    /// Counts frames while the wait overlay is active.
    /// </summary>
    int waitCount = 0;
    public GameObject objWait;

    public bool UpdateData(params object[] args)
    {
        AuctionInfoResp resp = args[0] as AuctionInfoResp;
        this.lastRespData = resp;
        pageView.SetPageInfo(resp.page, resp.max_page);
        foreach (var item in this.sellItemList)
        {
            item.gameObject.SetActive(false);
        }

        SellItem view = null;
        // Rows are reused by index and cloned only when the pool is short; surplus rows stay
        // hidden.
        for (var i = 0; i < resp.sale_info_list.Length; i++)
        {
            var serverItem = resp.sale_info_list[i];
            if (sellItemList.Count <= i)
            {
                GameObject item = NGUITools.AddChild(itemTemplate.gameObject.transform.parent.gameObject, itemTemplate);
                view = item.GetComponent<SellItem>();
                sellItemList.Add(view);
            }
            else
            {
                view = sellItemList[i];
            }
            view.SetData(serverItem);
            view.gameObject.SetActive(true);
        }
        gridItemList.Reposition();
        scrollView.ResetPosition();
        return true;
    }

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnSearch).onClick  = OnClickedSearchButton;
        pageView.AddChangeCallback(OnClickPageChange);
        InitNavigationButtonList();
    }

    void Update()
    {
        if (objWait.activeInHierarchy)
        {
            // The overlay closes itself after 30 active frames even without a reply; the not-found
            // tip then reflects the previous response.
            if (++waitCount == 30)
            {
                this.waitCount = 0;
                this.ShowWaitView(false);
            }
        }
    }

    /// <summary>
    /// 显示等待界面
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowWaitView(bool isShow = true)
    {
        // Resetting the counter gives each show or hide a fresh 30-frame count.
        this.waitCount = 0;
        this.objWait.SetActive(isShow);
        if (isShow)
        {
            // Showing the overlay hides the rows and the not-found tip; the rows come back on the
            // next UpdateData.
            this.notFoundTips.SetActive(false);
            foreach (var item in this.sellItemList)
            {
                item.gameObject.SetActive(false);
            }
        }
        if (!isShow && this.lastRespData != null)
        {
            // With a stored response, hiding the overlay shows the not-found tip exactly when that
            // response had no items.
            notFoundTips.SetActive(lastRespData.sale_info_list.Length == 0);
        }
    }

    void OnClickedSearchButton(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel(ResConfig.SELL_BUY_SEARCH_PANEL);
    }

    void OnClickPageChange()
    {
        Facade.Instance.SendNotification(SellHallNotes.GET_AUCTION_INFO_BY_PAGE, this.pageView.CurPage);
    }

    void InitNavigationButtonList()
    {
        navButton.gameObject.SetActive(false);

        List<CfgAuction> configList = ManagerTemplate<SellManager>.instance.sellConfigData.data;

        foreach (var config in configList)
        {
            if (!subButtonDict.ContainsKey(config.typeNo))
            {
                GameObject navButtonChild = NGUITools.AddChild(navButton.gameObject.transform.parent.gameObject, navButton);
                navButtonChild.GetComponent<SellNavItem>().SetData(config);
                navButtonChild.gameObject.SetActive(true);
                subButtonDict.Add(config.typeNo, navButtonChild);
            }
            else
            {
                subButtonDict[config.typeNo].GetComponent<SellNavItem>().UpdateSubButton(config);
            }
        }
        // The template stays hidden; each clone was activated separately.
        navButton.SetActive(false);
    }

}
