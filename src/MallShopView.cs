/*
 * Shop panel with four header indexes: a level-limited sale list, two general mall lists that
 * share CommonMallUpdate, and a myth shop. The headers share one ToggleBase group. When a header
 * becomes checked, its index is mapped to a panel id and that index's layout action runs. Each
 * layout action ends in OnUpdatePanelInfo, the only caller of the update actions. An update action
 * fills pageScrollView with MallShopItem entries for one page, then hands back the page so the
 * nav, arrows, empty label and header group can be refreshed. Header index and panel id are two
 * numbering schemes, kept in step by buttonDict and buttonIndexDict.
 */
using PrireLin.Config;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MallShopView : Panel {

    public PoolViewItem pageScrollView;
    public MallPageNav mallPageNav;
   
    public ClonePrefab bindCoinCP;
    public ClonePrefab bindGoldCP;
    public ClonePrefab goldCP;
    public UIButton left;
    public UIButton right;
    public UIButton recharge;
    public UILabel desc;
    public Transform panelTransform;
    public MallMythRefresh mythZone;
    public UILabel emptyLabel;
    //primary 主要商店按钮
    public List<MallShopHeader> mallShopHeaderList;

    CurrencyOption bindCoin { get { return bindCoinCP.GetObject<CurrencyOption>(); } }
    CurrencyOption bindGold { get { return bindGoldCP.GetObject<CurrencyOption>(); } }
    CurrencyOption gold { get { return goldCP.GetObject<CurrencyOption>(); } }


    /// <summary>
    /// Entry count of the last list built by LimitLevelUpdate or CommonMallUpdate, including
    /// placeholders. OnUpdatePanelInfo turns it into the nav's page count.
    /// </summary>
    int itemCount;

    /// <summary>
    /// Maps a header index to a panel id, for example index 1 to panel 5. buttonIndexDict is its
    /// inverse. Both action tables are keyed by header index.
    /// </summary>
    Dictionary<int, int> buttonDict;
    Dictionary<int, int> buttonIndexDict;
    Dictionary<int, Action<int, Action<int>>> updatePanelActionDict;
    Dictionary<int, Action> changePanelActionDict;

    int currentPanel;
    public int CurrentPanel
    {
        get
        {
            return currentPanel;
        }
        private set
        {
            // Every assignment moves the old value into lastPanel, even when the new panel is the
            // same.
            lastPanel = currentPanel;
            currentPanel = value;
        }
    }
    int lastPanel = -1;
    int LastPanel
    {
        get
        {
            return lastPanel;
        }
    }
    int currentPanelIndex;
    int CurrentPanelIndex
    {
        get
        {
            return currentPanelIndex;
        }
        set
        {
            currentPanelIndex = value;
        }
    }

    int toggleGroup;

    protected override void _Init()
    {
        InitHeaderConfig();
        // The header for panel 7 (index 3) is shown only when UI 50 is open for the player.
        // _FunPanel falls back to index 0 under the same check.
        mallShopHeaderList[buttonIndexDict[7]].gameObject.SetActive(ManagerTemplate<PlayerManager>.instance.isOpenUI(50));
        // The group is read from the first header only. Register replaces any callback already
        // stored for that group.
        toggleGroup = mallShopHeaderList[0].@group;
        ToggleBase.Register<MallShopHeader>(toggleGroup, e =>
        {
            // This callback runs only when a header becomes checked, so currentCheckedObject is
            // the new tab. Its position in the list becomes the header index.
            int index = mallShopHeaderList.FindIndex(f => f == e.currentCheckedObject);
            CurrentPanelIndex = index;
            CurrentPanel = buttonDict[CurrentPanelIndex];
            OnChangePanel();
        });

        // With an empty function string, DefaultTrigger checks header 0 one frame later. Otherwise
        // no tab is picked here.
        if (nFunString == string.Empty)
            StartCoroutine(DefaultTrigger());
        UpdateCurrency();

        Pool.GetComponent<UIEventListener>(left).onClick = e =>
        {
            // The nav page is changed first and then read back. Because that page is not -1,
            // OnUpdatePanelInfo keeps it rather than choosing a default.
            mallPageNav.CurrentPage--;
            OnUpdatePanelInfo(mallPageNav.CurrentPage);
        };

        Pool.GetComponent<UIEventListener>(right).onClick = e =>
        {
            mallPageNav.CurrentPage++;
            OnUpdatePanelInfo(mallPageNav.CurrentPage);
        };

        Pool.GetComponent<UIEventListener>(recharge).onClick = e =>
        {
            var closeParam = new CloseParam();
            closeParam.name = "UI/Prefab/Mall/ShopPanel";
            // funEx carries the header index as text, the same form that _FunPanel parses.
            closeParam.funEx = CurrentPanelIndex.ToString();
            Facade.Instance.SendNotification("recharge_show_panel", closeParam);
        };
    }

    System.Collections.IEnumerator DefaultTrigger()
    {
        // Yielding 1 delays the trigger by one frame.
        yield return 1;
        mallShopHeaderList[0].Trigger();
    }

    

    void OnChangePanel()
    {
        // While disabled, Trigger on any header in the group returns early. Only the callback in
        // OnUpdatePanelInfo re-enables the group, so tab switches are blocked until a page has
        // been drawn.
        ToggleBase.Disable(toggleGroup);
        desc.text = ManagerTemplate<MallManager>.instance.GetMalLDesc(CurrentPanel);
        changePanelActionDict[CurrentPanelIndex]();
    }


    /// <summary>
    /// 查看商城按钮跟页签对应关系
    /// </summary>
    void InitHeaderConfig()
    {
        buttonDict = new Dictionary<int, int>();
        buttonDict[0] = 0;
        buttonDict[1] = 5;
        buttonDict[2] = 6;
        buttonDict[3] = 7;

        buttonIndexDict = new Dictionary<int, int>();
        buttonIndexDict[0] = 0;
        buttonIndexDict[5] = 1;
        buttonIndexDict[6] = 2;
        buttonIndexDict[7] = 3;

        changePanelActionDict = new Dictionary<int, Action>();
        // Index 0 is the level-limited list, 1 and 2 share the general mall layout, and 3 is the
        // myth shop.
        changePanelActionDict[0] = LimitLevelChangePanel;
        changePanelActionDict[1] = MallChangePanel;
        changePanelActionDict[2] = MallChangePanel;
        changePanelActionDict[3] = MythChangePanel;

        updatePanelActionDict = new Dictionary<int, Action<int, Action<int>>>();
        updatePanelActionDict[0] = LimitLevelUpdate;
        updatePanelActionDict[1] = DayDiscountUpdate;
        updatePanelActionDict[2] = LimitTimeUpdate;
        updatePanelActionDict[3] = MythUpdate;
    }

    public override void _FunPanel(string funType)
    {
        SocketManager.instance.SendMessage(22000);
        // funType is a header index, not a panel id. int.Parse throws on text that is not a
        // number.
        int i = int.Parse(funType);

        if (i == 3 && !ManagerTemplate<PlayerManager>.instance.isOpenUI(50))
            i = 0;
        mallShopHeaderList[i].Trigger();
    }

    #region 不同商城

    /// <summary>
    /// Builds the level sale list so that each level's goods start a fresh block of six entries,
    /// picks a page, and draws only the real goods on that page.
    /// </summary>
    void LimitLevelUpdate(int page, Action<int> onComplete)
    {
        pageScrollView.Init();

        List<LevelSaleGoods> resultList = new List<LevelSaleGoods>();
        int lastLevel = -1;
        int pageCount = 0;
        ManagerTemplate<MallManager>.instance.GetLevelSaleList().ForEach(e =>
        {
            // The first item seeds lastLevel, so it always joins the first group.
            if (lastLevel == -1)
                lastLevel = e.level;
            if (lastLevel == e.level)
            {
                resultList.Add(e);
                pageCount++;
                // A level that fills exactly six slots wraps pageCount back to 0, so the next
                // level needs no padding.
                if (pageCount >= 6)
                    pageCount = 0;
            }
            else
            {
                // Pads the previous level's group with shopid -1 placeholders up to six. For
                // example, level 10 with 4 goods and level 20 with 2 goods give 4 real entries, 2
                // placeholders, then 2 real entries, eight in all. The last group is never padded.
                while(pageCount < 6 && pageCount > 0)
                {
                    LevelSaleGoods tempGoods = new LevelSaleGoods();
                    tempGoods.shopid = -1;
                    resultList.Add(tempGoods);
                    pageCount++;
                }
                pageCount = 0;
                resultList.Add(e);
                pageCount++;
            }
            lastLevel = e.level;
        });
        // Placeholders are counted, so the page count includes the padded slots.
        itemCount = resultList.Count;

        // A page of -1, meaning a first draw, is resolved here; any other page is kept as given.
        page = FindValidPage(resultList, page);

        resultList = ManagerTemplate<MallManager>.instance.GetPageData(page, resultList);

        resultList.ForEach(e =>
        {
            // Placeholders hold their slots on the page but draw nothing.
            if (e.shopid == -1)
                return; 
            var item = pageScrollView.Add<MallShopItem>();
            item.SetInfo(e, CurrentPanelIndex);
        });
        pageScrollView.Reposition();

        if (onComplete != null)
            onComplete(page);
    }

    /// <summary>
    /// Scans pages from 1 and returns the first page holding an unbought item the player's level
    /// already allows. If no such page exists, it returns the first page that held an unbought,
    /// still-locked item, or page 1 if there was none.
    /// </summary>
    int FindValidPage(List<LevelSaleGoods> resultList, int page)
    {
        if (page != -1)
            return page;

        int lv = PlayerManager.me.lv;

        page = 1;
        List<LevelSaleGoods> list;
        bool exitFlag;
        int firstLockPage = -1;
        while (true)
        {
            exitFlag = false;
            list = ManagerTemplate<MallManager>.instance.GetPageData(page, resultList);
            // The loop ends only when GetPageData returns an empty page, so the scan stops one
            // page past the end.
            if (list.Count == 0)
            {
                if (firstLockPage != -1)
                    return firstLockPage;
                return 1;
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].shopid == -1)
                    continue;
                // Bought items (is_buy not 0) never decide the page, whatever their level.
                if (list[i].is_buy != 0)
                    continue;
                // Example: at player level 30, a page whose only unbought item needs level 40 is
                // recorded as firstLockPage, and the scan moves on.
                if (list[i].level > lv)
                {
                    if (firstLockPage == -1)
                        firstLockPage = page;
                    //没有解锁(继续寻找)
                    continue;
                }
                // 解锁的 返回页数
                exitFlag = true; break;
            }
            if (exitFlag)
                return page;

            page++;
        }
    }

    void CommonMallUpdate(int page, Action<int> onComplete)
    {
        // -1, a first draw, means page 1 for the general lists.
        if (page == -1)
            page = 1;
        pageScrollView.Init();

        MallShoplistResp data = ManagerTemplate<MallManager>.instance.GetData(CurrentPanel);
        itemCount = data.list.Length;
        List<MallShopInfo> list = ManagerTemplate<MallManager>.instance.GetPageData(page, data.list);

        // A requested page with no items, such as one past the end, falls back to drawing page 1's
        // items.
        if (list.Count == 0)
        {
            list = ManagerTemplate<MallManager>.instance.GetPageData(1, data.list);
        }

        list.ForEach(e =>
        {
            var item = pageScrollView.Add<MallShopItem>();
            item.SetInfo(e, CurrentPanelIndex);
        });

        pageScrollView.Reposition();

        if (onComplete != null)
            onComplete(page);
    }


    void DayDiscountUpdate(int page, Action<int> onComplete)
    {
        CommonMallUpdate(page, onComplete);
    }


    void LimitTimeUpdate(int page, Action<int> onComplete)
    {
        CommonMallUpdate(page, onComplete);
    }

    /// <summary>
    /// Ignores the page and always reports page 1 or the page passed in. When the list is null,
    /// nothing is drawn but onComplete is still called.
    /// </summary>
    void MythUpdate(int page, Action<int> onComplete)
    {
        if (page == -1)
            page = 1;
        mythZone.UpdatePanel();
        pageScrollView.Init();

        List<ShopInfo> resultList = ManagerTemplate<MythManager>.instance.ShowInfoList;
        if (resultList == null)
        {
            if (onComplete != null)
                onComplete(page);
            return;
        }
        resultList.ForEach(e =>
        {
            var mythItem = pageScrollView.Add<MallShopItem>();
            mythItem.SetInfo(e, CurrentPanelIndex);
        });
        
        pageScrollView.Reposition();

        if (onComplete != null)
            onComplete(page);
    }
    #endregion

    internal void UpdatePanelInfo(int panel)
    {
        // Redraws only when this panel's header UIToggle is on, so an update for a tab that is not
        // shown is dropped.
        if (!mallShopHeaderList[buttonIndexDict[panel]].GetComponent<UIToggle>().value)
            return;
        int nextPage = mallPageNav.CurrentPage;
        // The panel is compared with drawnPanel, the one last drawn, not with lastPanel. A
        // different panel restarts at its default page; the same panel keeps the nav's current
        // page.
        var lastCurrentPanel = drawnPanel;
        CurrentPanel = panel;
        CurrentPanelIndex = buttonIndexDict[panel];
        if (panel != lastCurrentPanel)
            OnUpdatePanelInfo(1, true);
        else
            OnUpdatePanelInfo(nextPage);
    }

    /// <summary>
    /// Stays -1 until the first draw; it is set at the start of each OnUpdatePanelInfo.
    /// </summary>
    int drawnPanel = -1;

    void OnUpdatePanelInfo(int page, bool isFirst = false)
    {
        drawnPanel = CurrentPanel;
        emptyLabel.gameObject.SetActive(false);
        // The arrows stay off until the update action's callback re-inits the nav. UpdateNavButton
        // is passed to the nav as its page-change callback.
        left.isEnabled = false;
        right.isEnabled = false;
        
        // isFirst turns the page into -1, so each update action chooses its own default page.
        page = isFirst ? -1 : page;
        updatePanelActionDict[CurrentPanelIndex](page, currentPage =>
        {
            mallPageNav.Init(currentPage, ManagerTemplate<MallManager>.instance.GetPageCount(itemCount), 1, () =>
            {
                UpdateNavButton();
            });

            // The empty label follows the number of drawn items, so a page made only of
            // placeholders also shows it.
            emptyLabel.gameObject.SetActive(pageScrollView.ItemCount == 0);
            pageScrollView.ForEach<MallShopItem>(f =>
            {
                f.Active();
            });
            ToggleBase.Enable(toggleGroup);
        });
    }

    void UpdateNavButton()
    {
        // Example: with MaxPage 3, page 1 enables only the right arrow, and page 3 enables only
        // the left one.
        left.isEnabled = mallPageNav.CurrentPage > 1;
        right.isEnabled = mallPageNav.CurrentPage <= mallPageNav.MaxPage - 1;
    }

    internal void UpdateCurrency()
    {
        var me = PlayerManager.me;
        // Balances are read fresh from PlayerManager.me on every call; _Init calls this once.
        bindCoin.Init(CurrencyParam.Create("bind_coin", me.bind_coin));
        bindGold.Init(CurrencyParam.Create("bind_gold", me.bind_gold));
        gold.Init(CurrencyParam.Create("gold", me.gold));
    }

    void MallChangePanel()
    {
        left.gameObject.SetActive(true);
        right.gameObject.SetActive(true);
        mallPageNav.gameObject.SetActive(true);
        panelTransform.localPosition = new Vector3(0, 0);
        mythZone.gameObject.SetActive(false);

        // When this panel's data is dirty, a page request is sent and nothing is drawn here. The
        // header group stays disabled until a later OnUpdatePanelInfo, for example through
        // UpdatePanelInfo, re-enables it.
        if (ManagerTemplate<MallManager>.instance.IsDirty(CurrentPanel))
        {
            Facade.Instance.SendNotification(MallCommand.NAME, CurrentPanel, "mall_page_info_req");
            return;
        }

        OnUpdatePanelInfo(1, true);
    }

    void LimitLevelChangePanel()
    {
        left.gameObject.SetActive(true);
        right.gameObject.SetActive(true);
        mallPageNav.gameObject.SetActive(true);
        panelTransform.localPosition = new Vector3(0, 0);
        mythZone.gameObject.SetActive(false);

        OnUpdatePanelInfo(1, true);
    }

    void MythChangePanel()
    {
        left.gameObject.SetActive(false);
        right.gameObject.SetActive(false);
        mallPageNav.gameObject.SetActive(true);
        // The myth layout hides the arrows, shifts the list down 30 units and shows mythZone above
        // it.
        panelTransform.localPosition = new Vector3(0, -30);
        mythZone.gameObject.SetActive(true);

        OnUpdatePanelInfo(1, true);
    }
}
