/*
 * Shows the dungeon point shop as a paged list of MallShopItem entries, with the player's
 * dungeon_boss_point balance and a paid refresh button. _Init asks MallManager for the shop data
 * and wires the arrows and the refresh click. UpdatePanelInfo redraws from page 1 through
 * MallChangePanel and OnUpdatePanelInfo. CommonMallUpdate rebuilds the list from MallManager's
 * dungeon item list, stores its full length in itemCount and passes the resolved page to a
 * callback that sets up mallPageNav and the arrows. While enabled, the balance is redrawn every
 * second.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PrireLin.Managers;

public class DungeonPointShopView : Panel
{
    public PoolViewItem pageScrollView;

    public MallPageNav mallPageNav;

    public ClonePrefab currencyCP;
    private CurrencyOption currencyView { get { return currencyCP.GetObject<CurrencyOption>(true); } }

    public UIButton left;
    public UIButton right;

    public UIButton btnRefresh;             //刷新
    public UILabel txtCost;                 //花费

    public UnityEngine.Transform panelTransform;

    public UILabel emptyLabel;

    /// <summary>
    /// Length of the whole dungeon item list, used to derive the page count.
    /// </summary>
    private int itemCount = 0;

    private Dictionary<int, int> buttonDict;
    private Dictionary<int, int> buttonIndexDict;

    private Dictionary<int,System.Action<int,System.Action<int>>> updatePanelActionDict;
    private Dictionary<int,System.Action> changePanelActionDict;

    protected override void _Init()
    {
        ManagerTemplate<MallManager>.instance.GetDungeonShopInfo();
        UpdateCurrency();
        UpdateRefreshInfo();
        Pool.GetComponent<UIEventListener>(left.gameObject).onClick = e =>
        {
            // CurrentPage moves first so that the rebuild renders the new page.
            mallPageNav.CurrentPage -= 1;
            OnUpdatePanelInfo(mallPageNav.CurrentPage);
        };
        Pool.GetComponent<UIEventListener>(right.gameObject).onClick = e =>
        {
            mallPageNav.CurrentPage += 1;
            OnUpdatePanelInfo(mallPageNav.CurrentPage);
        };
        //刷新
        Pool.GetComponent<UIEventListener>(btnRefresh.gameObject).onClick = e =>
        {
            // Uses the same affordability rule as the cost label: cost 30 with 30 held calls
            // RefreshDungeonShopInfo, while 29 held opens the charge panel with this panel's
            // prefab path.
            int cost = ManagerTemplate<MallManager>.instance.GetDungeonShopRefreshCost();
            if (cost <= ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(ManagerTemplate<MallManager>.instance.GetDungeonShopRefreshCostType()))
            {
                //卖钱
                ManagerTemplate<MallManager>.instance.RefreshDungeonShopInfo();
            }
            else
            {
                //不卖...充钱
                CloseParam param = new CloseParam();
                param.name = "UI/Prefab/Arena/DungeonPointShopPanel";
                JumpChargePanel.Show(param);
            }
        };
    }

    void OnEnable()
    {
        UpdateCurrency();
        UpdateRefreshInfo();
        // The method is found by its name string, which must match UpdateCurrency; it first fires
        // one second after enabling and then every second.
        InvokeRepeating("UpdateCurrency", 1f, 1f);
    }

    /// <summary>
    /// 更刷新新信息
    /// </summary>
	void UpdateRefreshInfo()
	{
        int refreshGold = ManagerTemplate<MallManager>.instance.GetDungeonShopRefreshCost();
        // A free refresh skips the count check and enables the button.
        if (refreshGold == 0)
        {
            btnRefresh.isEnabled = true;
            txtCost.text = "[00ff00]本次刷新免费";
            return;
        }

        // Only a paid refresh gets here; zero remaining refreshes disables the button.
        int count = ManagerTemplate<MallManager>.instance.GetDungeonShopRefreshCount();
        if (count == 0)
        {
            btnRefresh.isEnabled = false;
            txtCost.text = "[ff0000]今日刷新次数已用完";
            return;
        }

        // The text is red when the player holds less than the cost and green otherwise; the button
        // stays enabled, and a click then leads to the charge panel.
        String costStr = "[00ff00]";
        if (refreshGold > ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(ManagerTemplate<MallManager>.instance.GetDungeonShopRefreshCostType()))
        {
            costStr = "[ff0000]";
        }
        txtCost.text = costStr + "本次刷新花费: "
            + ManagerTemplate<MallManager>.instance.GetDungeonShopRefreshCost()
            + OTManager.Get(ManagerTemplate<MallManager>.instance.GetDungeonShopRefreshCostType() + "_origin");
        btnRefresh.isEnabled = true;
	}

    /// <summary>
    /// 通用商店商品列表更新
    /// </summary>
    /// <param name="page"></param>
    /// <param name="onComplete"></param>
    void CommonMallUpdate(int page, Action<int> onComplete)
    {
        UpdateCurrency();
        UpdateRefreshInfo();

        // -1 marks a first load and becomes page 1.
        if (page == -1)
        {
            page = 1;
        }

        pageScrollView.Init();

        List<NetProtocol.ProbabilityShopInfo> shopInfo = ManagerTemplate<MallManager>.instance.GetDungeonShopItemListInfo();

        itemCount = shopInfo.Count;

        // GetPageData picks the current page's slice out of the full list.
        var itemDatas = ManagerTemplate<MallManager>.instance.GetPageData<NetProtocol.ProbabilityShopInfo>(page, shopInfo);

        itemDatas.ForEach(e =>
        {
            var item = pageScrollView.Add<MallShopItem>();
            item.SetDungeonMallInfo(e, 1);
        });

        pageScrollView.Reposition(false);

        //如果设置了回调用回调系统设置当前页面
        if (onComplete != null) onComplete(page);
    }
    /// <summary>
    /// 使用通用方式更新面板
    /// </summary>
    /// <param name="page"></param>
    /// <param name="isFirst"></param>
    void OnUpdatePanelInfo(int page, bool isFirst = false)
    {
        // The empty label and the arrows are cleared before the rebuild and set again once the
        // callback knows the page count.
        emptyLabel.gameObject.SetActive(false);
        //更新展示列表

        left.isEnabled = false;
        right.isEnabled = false;

        // A first load ignores page and always shows page 1.
        page = isFirst ? -1 : page;
        CommonMallUpdate(page, currentPage =>
        {
            //更新页数
            mallPageNav.Init(currentPage,
                            ManagerTemplate<MallManager>.instance.GetPageCount(itemCount), 1, () => UpdateNavButton());

            // Shown only when the rebuilt page has no items.
            emptyLabel.gameObject.SetActive(pageScrollView.ItemCount == 0);

            pageScrollView.ForEach<MallShopItem>(f => f.Active());
        });
    }

    void UpdateNavButton()
    {
        //只有一页的时候，不显示
        if (mallPageNav.MaxPage == 1)
        {
           
                // A single page hides both arrows and the nav.
                left.gameObject.SetActive(false);
                right.gameObject.SetActive(false);
                mallPageNav.gameObject.SetActive(false);
        }
        else
        {
            left.gameObject.SetActive(true);
            right.gameObject.SetActive(true);
            mallPageNav.gameObject.SetActive(true);

            // With MaxPage 4, page 1 enables only right, pages 2 and 3 enable both, and page 4
            // enables only left.
            left.isEnabled = mallPageNav.CurrentPage > 1;
            right.isEnabled = mallPageNav.CurrentPage <= mallPageNav.MaxPage - 1;
        }
    }

    internal void UpdateCurrency()
    {
        var player = PlayerManager.me;
        // Reads dungeon_boss_point fresh from PlayerManager.me on each call.
        currencyView.Init(CurrencyParam.Create("dungeon_boss_point", player.dungeon_boss_point));
    }

    void MallChangePanel()
    {
        // The arrows and nav are shown here; UpdateNavButton may hide them again when there is a
        // single page.
        left.gameObject.SetActive(true);
        right.gameObject.SetActive(true);
        mallPageNav.gameObject.SetActive(true);

        panelTransform.localPosition = new Vector3(0, 0, 0);
        OnUpdatePanelInfo(1, true);
    }

    internal void UpdatePanelInfo()
    {
        MallChangePanel();
    }
}
