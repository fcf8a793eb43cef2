/*
 * Shows the cross-server arena shop for mall type 2 as a paged list of MallShopItem entries,
 * together with the player's cross_fight_point balance and a paid refresh button. _Init registers
 * the panel with MallManager, asks for the shop data and wires the arrow and refresh clicks.
 * updateData, and so UpdatePanelInfo, redraws the list from page 1. Each redraw goes
 * OnUpdatePanelInfo → CommonMallUpdate, which rebuilds the list from MallManager's item list,
 * stores itemCount and hands the resolved page to a callback that sets up mallPageNav and the
 * arrows. While enabled, a coroutine redraws the balance every second.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using PrireLin.Managers;

/// <summary>
/// 跨服竞技场商店面板
/// </summary>
public class CrossShopView : Panel
{
    public PoolViewItem pageScrollView;

    public MallPageNav mallPageNav;

    public ClonePrefab currencyCP;
    private CurrencyOption currencyView { get { return currencyCP.GetObject<CurrencyOption>(true); } }

    public UIButton left;
    public UIButton right;

    public UIButton btnRefresh;             //刷新
    public UILabel txtCost;                 //花费

    /// <summary>
    /// MallType 2 is the key passed to every MallManager call here, and its short cast is the type
    /// field of the refresh request.
    /// </summary>
    private int MallType = 2;
    

    public UnityEngine.Transform panelTransform;

    public UILabel emptyLabel;

    /// <summary>
    /// Length of the whole last fetched item list, not of the current page; the page count given to
    /// mallPageNav is derived from it.
    /// </summary>
    private int itemCount = 0;

    private Dictionary<int, int> buttonDict;
    private Dictionary<int, int> buttonIndexDict;

    private Dictionary<int,System.Action<int,System.Action<int>>> updatePanelActionDict;
    private Dictionary<int,System.Action> changePanelActionDict;

    protected override void _Init()
    {
        ManagerTemplate<MallManager>.instance.AddPlaneEx(MallType, "UI/Prefab/Dungeons/CrossShopPanel");
        ManagerTemplate<MallManager>.instance.GetProbabilityMallType(MallType);
        UpdateCurrency();
        UpdateRefreshInfo();

        // The arrows stay hidden until UpdateNavButton decides whether there is more than one
        // page.
        left.gameObject.SetActive(false);
        right.gameObject.SetActive(false);
        Pool.GetComponent<UIEventListener>(left.gameObject).onClick = e =>
        {
            // CurrentPage is moved before the rebuild so that OnUpdatePanelInfo renders the new
            // page.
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
            // A refresh is sent only if the player holds at least the cost in the cost's currency
            // type; cost 50 with 50 held sends the request, while 49 held opens the charge panel
            // instead.
            int cost = ManagerTemplate<MallManager>.instance.GetProbabilityRefreshCost(MallType);
            if (cost <= ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(ManagerTemplate<MallManager>.instance.GetProbabilityShopRefreshCostType(MallType)))
            {
                //卖钱
                ProtocolManager.instance.SendMessage(46022, new NetProtocol.ProbabilityShopRefreshReq { type = (short)MallType });
            }
            else
            {
                //不卖...充钱
				CloseParam param = new CloseParam();
				// The charge panel is given this panel's prefab path, the same path registered in
				// _Init.
				param.name = "UI/Prefab/Dungeons/CrossShopPanel";
				JumpChargePanel.Show(param);
            }
        };
    }

    void OnEnable()
    {
        // playFun loops forever and redraws the balance once a second; Unity stops it when this
        // object is deactivated.
        StartCoroutine(playFun());
        UpdateCurrency();
        UpdateRefreshInfo();
        UpdateCurrency();
    }

    IEnumerator playFun()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            UpdateCurrency();
        }
    }

    public override void updateData(int eventId)
    {
        // Any event id causes a full redraw from page 1 through MallChangePanel.
        UpdatePanelInfo();
    }

    /// <summary>
    /// 更刷新新信息
    /// </summary>
	void UpdateRefreshInfo()
	{
        int refreshGold = ManagerTemplate<MallManager>.instance.GetProbabilityRefreshCost(MallType);
        // A free refresh returns before the count check, so it shows as free and enabled even when
        // no paid refreshes are left.
        if (refreshGold == 0)
        {
            btnRefresh.isEnabled = true;
            txtCost.text = "[00ff00]本次刷新免费";
            return;
        }

        // Reached only for a paid refresh; zero remaining refreshes disables the button.
        int count = ManagerTemplate<MallManager>.instance.GetProbabilityShopRefreshCount(MallType);
        if (count == 0)
        {
            btnRefresh.isEnabled = false;
            txtCost.text = "[ff0000]今日刷新次数已用完";
            return;
        }

        // The cost text is green normally and red when the player holds less than the cost; the
        // button stays enabled either way, and a click then leads to the charge panel.
        String costStr = "[00ff00]";
        if (refreshGold > ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(ManagerTemplate<MallManager>.instance.GetProbabilityShopRefreshCostType(MallType)))
        {
            costStr = "[ff0000]";
        }
        // The cost is followed by the OTManager text looked up under the cost type plus "_origin".
        txtCost.text = costStr + "本次刷新花费: "
            + ManagerTemplate<MallManager>.instance.GetProbabilityRefreshCost(MallType)
            + OTManager.Get(ManagerTemplate<MallManager>.instance.GetProbabilityShopRefreshCostType(MallType) + "_origin");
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

        // -1 marks a first load and is turned into page 1 before paging.
        if (page == -1)
        {
            page = 1;
        }

        pageScrollView.Init();

        List<NetProtocol.ProbabilityShopInfo> shopInfo = ManagerTemplate<MallManager>.instance.GetProbabilityShopItemListInfo(MallType);

        itemCount = shopInfo.Count;

        // GetPageData picks the resolved page's slice out of the full list.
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
        // The empty label and both arrows are switched off before the rebuild and set again in the
        // callback, once the new page count is known.
        emptyLabel.gameObject.SetActive(false);
        //更新展示列表

        left.isEnabled = false;
        right.isEnabled = false;

        // isFirst overrides page with -1, so a first load always lands on page 1 whatever page was
        // passed.
        page = isFirst ? -1 : page;
        CommonMallUpdate(page, currentPage =>
        {
            //更新页数
            mallPageNav.Init(currentPage,
                            ManagerTemplate<MallManager>.instance.GetPageCount(itemCount), 1, () => UpdateNavButton());

            // The empty label shows only when the rebuilt page holds no items.
            emptyLabel.gameObject.SetActive(pageScrollView.ItemCount == 0);

            pageScrollView.ForEach<MallShopItem>(f => f.Active());
        });
    }

    void UpdateNavButton()
    {
        //只有一页的时候，不显示
        if (mallPageNav.MaxPage == 1)
        {
           
                // With a single page, both arrows and the page nav are hidden.
                left.gameObject.SetActive(false);
                right.gameObject.SetActive(false);
                mallPageNav.gameObject.SetActive(false);
        }
        else
        {
            left.gameObject.SetActive(true);
            right.gameObject.SetActive(true);
            mallPageNav.gameObject.SetActive(true);

            // Left needs a previous page and right needs a next one: with MaxPage 3, page 1
            // enables only right, page 2 enables both and page 3 enables only left.
            left.isEnabled = mallPageNav.CurrentPage > 1;
            right.isEnabled = mallPageNav.CurrentPage <= mallPageNav.MaxPage - 1;
        }
    }

    internal void UpdateCurrency()
    {
        var player = PlayerManager.me;
        // Shows the cross_fight_point balance, read fresh from PlayerManager.me on each call.
        currencyView.Init(CurrencyParam.Create("cross_fight_point", player.cross_fight_point));
    }

    void MallChangePanel()
    {
        UpdateCurrency();
        left.gameObject.SetActive(true);
        right.gameObject.SetActive(true);
        mallPageNav.gameObject.SetActive(true);

        // Puts the panel back at its local origin before the redraw.
        panelTransform.localPosition = new Vector3(0, 0, 0);
        OnUpdatePanelInfo(1, true);
    }

    internal void UpdatePanelInfo()
    {
        MallChangePanel();
    }
}
