/*
 * Shows one mall category's goods page by page, with the player's clash_point balance in a
 * currency widget. Opening the panel requests the page info through a notification.
 * UpdatePanelInfo goes through MallChangePanel, which resets the layout and loads page one. Each
 * page change runs OnUpdatePanelInfo and then CommonMallUpdate, which refills the scroll view from
 * MallManager data; a callback then sets the page navigator, the arrows and the empty label.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NetProtocol;

public class ClashMallShopView : Panel
{
    /// <summary>
    /// 滚动
    /// </summary>
    public PoolViewItem pageScrollView;
    public MallPageNav mallPageNav;

    public ClonePrefab bindCoinCP;

    public UIButton left;
    public UIButton right;
    public UIButton btnRefresh;
    public UILabel txtCost;

    public Transform panelTransform;

    public UILabel emptyLabel;

    private int itemCount;
    private Dictionary<int, int> buttonDict;
    private Dictionary<int, int> buttonIndexDict;
    private Dictionary<int, Action<int, Action<int>>> updatePanelActionDict;
    private Dictionary<int, Action> changePanelActionDict;

    CurrencyOption currencyView
    {
        get
        {
            return bindCoinCP.GetObject<CurrencyOption>(true);
        }
    }

    /// <summary>
    /// 界面第一次的初始化
    /// </summary>
    protected override void _Init()
    {
        // Asks for the page data of category 8, the same key CommonMallUpdate later reads back
        // through MallManager.GetData.
        PureMVC.Patterns.Facade.Instance.SendNotification(MallCommand.NAME, 8, "mall_page_info_req");
        UpdateCurrency();

        // The arrows move mallPageNav.CurrentPage before rebuilding, and the page stays in range
        // because UpdateNavButton disables the arrow at the first or last page.
        Pool.GetComponent<UIEventListener>(left).onClick = delegate (GameObject e) {
            mallPageNav.CurrentPage--;
            OnUpdatePanelInfo(mallPageNav.CurrentPage);
        };

        Pool.GetComponent<UIEventListener>(right).onClick = delegate (GameObject e)
        {
            mallPageNav.CurrentPage++;
            OnUpdatePanelInfo(mallPageNav.CurrentPage);
        };

        Pool.GetComponent<UIEventListener>(btnRefresh).onClick = delegate (GameObject e)
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Arena/ArenaPanel", true, string.Empty, 0, null, 100);
        };
    }

    /// <summary>
    /// Rebuilds the scroll view for one page, where page -1 means the first load and becomes page
    /// 1. itemCount keeps the total over all pages, which OnUpdatePanelInfo turns into the page
    /// count. onComplete gets the page actually shown.
    /// </summary>
    void CommonMallUpdate(int page, Action<int> onComplete)
    {
        if (page == -1)
        {
            page = 1;
        }
        pageScrollView.Init();

        MallShoplistResp info = MallManager.instance.GetData(8);

        itemCount = info.list.Length;
        List<MallShopInfo> pageList = MallManager.instance.GetPageData<MallShopInfo>(page, info.list);
        pageList.ForEach(e =>
        {
            var item = pageScrollView.Add<MallShopItem>();
            item.SetClashMallInfo(e, 1);
        });
        pageScrollView.Reposition(false);
        if (onComplete != null)
        {
            onComplete(page);
        }
    }

    void OnUpdatePanelInfo(int page, bool isFirst = false)
    {
        emptyLabel.gameObject.SetActive(false);
        // The arrows stay disabled until the callback given to mallPageNav.Init runs
        // UpdateNavButton. isFirst swaps the page for -1, so the list restarts at page 1.
        left.isEnabled = false;
        right.isEnabled = false;
        page = !isFirst ? page : -1;
        CommonMallUpdate(page, currentPage =>
        {
            mallPageNav.Init(
                currentPage,
                MallManager.instance.GetPageCount(itemCount),
                1, () => { UpdateNavButton(); });
            // The empty label depends on the rows actually added for this page, not on itemCount.
            emptyLabel.gameObject.SetActive(pageScrollView.ItemCount == 0);

            pageScrollView.ForEach<MallShopItem>(f => {
                f.Active();
            });
        });
    }

    void UpdateNavButton()
    {
        // Left needs a page before the current one. Right stays on while CurrentPage is below
        // MaxPage: with MaxPage 3, pages 1 and 2 enable it and page 3 does not.
        left.isEnabled = mallPageNav.CurrentPage > 1;
        right.isEnabled = mallPageNav.CurrentPage <= mallPageNav.MaxPage - 1;
    }

    internal void UpdateCurrency()
    {
        NetProtocol.PlayerAllInfo data = PlayerManager.me;
        currencyView.Init(CurrencyParam.Create("clash_point", data.clash_point));
    }

    void MallChangePanel()
    {
        left.gameObject.SetActive(true);
        right.gameObject.SetActive(true);
        mallPageNav.gameObject.SetActive(true);
        panelTransform.localPosition = new Vector3(0, 0, 0);
        OnUpdatePanelInfo(1,true);
    }

    /// <summary>
    /// The argument is ignored, so every call reloads from page 1.
    /// </summary>
    internal void UpdatePanelInfo(int p)
    {
        MallChangePanel();
    }

}
