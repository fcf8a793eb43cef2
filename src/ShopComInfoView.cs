/*
 * Fills the goods area of a configurable shop from a server NewShopInfo and its config entry: the
 * description, the recharge and refresh buttons, the refresh cost, the paged goods and the
 * currency balances the config lists. SetInfo is the entry point: it stores both, rewires the
 * buttons, redraws the currencies and then the goods page. Goods rows and currency rows are clones
 * of hidden templates, kept in lists and reused by index across shops, with any surplus rows
 * hidden. UpdateRefreshInfo sets isCanRefresh, and the refresh button's handler reads it to choose
 * between refreshing and sending the player to recharge.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PrireLin.Managers;

public class ShopComInfoView : MonoBehaviour
{
    /// <summary>
    /// 刷新图标
    /// </summary>
    public List<UISprite> nRefreshCurreySp = new List<UISprite>();

    public GameObject nRefrshObj;
    public UIGrid pageScrollView;
    public GameObject nShopItem;
    public MallPageNav mallPageNav;

    public GameObject nCurrencyObj;
    public UIGrid nParentObj;

    public ClonePrefab currencyCP;

    public UIButton left;
    public UIButton right;
    public UIButton recharge;
    public UIButton btnRefresh;
    public UILabel txtCost;
    public UILabel txtNextTimeRefresh;

    public Transform panelTransform;

    public UILabel emptyLabel;
    public UILabel nShopDestxt;

    /// <summary>
    /// Total goods across all pages of the current shop. CommonMallUpdate sets it, and it drives
    /// the page count and the empty label.
    /// </summary>
    private int itemCount;
    private Dictionary<int, int> buttonDict;
    private Dictionary<int, int> buttonIndexDict;
    private Dictionary<int, Action<int, Action<int>>> updatePanelActionDict;
    private Dictionary<int, Action> changePanelActionDict;

    private NetProtocol.NewShopInfo respinfo;
    /// <summary>
    /// Pool of goods rows cloned from nShopItem. Row i shows the i-th entry of the current page.
    /// </summary>
    private List<MallShopItem> nMallItemList = new List<MallShopItem>();

    private Config.CfgNewShop shopcfg;
    List<CurrencyOption> CurrencyList = new List<CurrencyOption>();
    List<GameObject> CurrencyObjList = new List<GameObject>();
    /// <summary>
    /// Set by UpdateRefreshInfo when the next refresh is free or some listed currency covers its
    /// price, and read by the refresh button's handler.
    /// </summary>
    bool isCanRefresh = false;

    private CurrencyOption currencyView
    {
        get
        {
            return currencyCP.GetObject<CurrencyOption>(true);
        }
    }

    void Start()
    {
        // Hides the template so only its clones appear in the grid. CommonMallUpdate activates the
        // clones it uses.
        nShopItem.SetActive(false);
    }

    void OnEnable()
    {
        // The balance display follows protocol 13018 only while the view is enabled, and OnDisable
        // removes the same handler.
        ProtocolManager.instance.AddProtocolListener(13018, _OnPlayerInfoUpdate);
    }

    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener(13018, _OnPlayerInfoUpdate);
    }

    void _OnPlayerInfoUpdate(params object[] args)
    {
        UpdateCurrency();
    }

    /// <summary>
    /// Handlers are assigned with =, so calling this again on every SetInfo replaces them rather
    /// than stacking them.
    /// </summary>
    void _Init()
    {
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
            // A free or affordable refresh goes to the server for the current shop. Otherwise the
            // player gets a tip or is sent to recharge.
            if (isCanRefresh && respinfo != null)
            {
                MallManager.instance.RefreshAllComShopInfo(respinfo.shop_id);
            }
            else
            {
                if (shopcfg != null)
                {
                    // When the first refresh currency is clash_point or dungeon_boss_point, only a
                    // tip is shown. Any other currency opens the charge jump panel.
                    if (shopcfg.payRefreshCurrencys[0] == "clash_point" || shopcfg.payRefreshCurrencys[0] == "dungeon_boss_point")
                    {
                        TipsManager.ShowTip("刷新所需材料不足，无法刷新.");
                        return;
                    }
                }
                
                // CloseParam carries this shop panel's prefab path to the charge panel.
                CloseParam c = new CloseParam();
                c.name = "UI/Prefab/Npc/ShopComPanel";
                JumpChargePanel.Show(c);
            }
        };

        Pool.GetComponent<UIEventListener>(recharge).onClick = delegate (GameObject e)
        {
            CloseParam c = new CloseParam();
            c.name = "UI/Prefab/Npc/ShopComPanel";

            PureMVC.Patterns.Facade.Instance.SendNotification("recharge_show_panel", c);
        };
    }

    /// <summary>
    /// A null resp leaves the view as it was. The order matters: shopcfg must be looked up before
    /// UpdateViewInfo and UpdateCurrency, which do nothing without it, and MallChangePanel comes
    /// last so the goods page uses the new respinfo. isDzy set to true keeps the current page.
    /// </summary>
    public void SetInfo(NetProtocol.NewShopInfo resp,bool isDzy = false)
    {
        if (resp != null)
        {
            respinfo = resp;
            shopcfg = MallManager.instance.GetAllShopInfoByID(respinfo.shop_id);

            if (shopcfg != null)
            {
                UpdateViewInfo();

            }
            _Init();
            UpdateCurrency();
            MallChangePanel(isDzy);
        }
    }

    void UpdateViewInfo()
    {
        if (shopcfg != null)
        {
            nShopDestxt.text = shopcfg.desc;
            recharge.gameObject.SetActive(shopcfg.isRecharge == 1);
            // Refresh controls appear only for refreshable shops that currently have goods.
            btnRefresh.gameObject.SetActive(shopcfg.isRefresh == 1 && respinfo.shop_goods_info.Length > 0);
            nRefrshObj.SetActive(shopcfg.isRefresh == 1 && respinfo.shop_goods_info.Length > 0);
            if (shopcfg.isRefresh == 1 && respinfo.shop_goods_info.Length > 0)
            {
                UpdateRefreshInfo();

            }
        }
    }

    /// <summary>
    /// Redraws the refresh row from the config's price ladder and the server's refresh count. It
    /// resets isCanRefresh each time, so the button's handler acts on whatever this last computed.
    /// </summary>
    public void UpdateRefreshInfo()
    {
        if (shopcfg != null && respinfo != null)
        {
            btnRefresh.isEnabled = true;
            // With no timed refresh in the config, no next-time text is shown. next_refresh_time
            // is multiplied by 1000 before TimeManager.GetDate.
            if (shopcfg.timeRefresh.Count == 0)
            {
                txtNextTimeRefresh.text = string.Empty;
            }
            else
            {
                string data = TimeManager.GetDate(respinfo.next_refresh_time * 1000L, true, null, null);
                txtNextTimeRefresh.text = "下次自动刷新时间:" + data;
            }
            foreach (var item in nRefreshCurreySp)
            {
                item.gameObject.SetActive(false);
            }
            var refreshTimes = 0;
            isCanRefresh = false;
            // The price is payPrice indexed by the refreshes already used, clamped to the last
            // entry. With payPrice [0, 20, 50], refresh_times 1 costs 20 and refresh_times 5 costs
            // 50.
            if (respinfo.refresh_times < shopcfg.payPrice.Count)
            {
                refreshTimes = shopcfg.payPrice[(int)respinfo.refresh_times];
            }
            else
            {
                refreshTimes = shopcfg.payPrice[shopcfg.payPrice.Count - 1];
            }
            // Hint status 2 is the default, and status 1 is set only for a free refresh.
            btnRefresh.hint.status = 2;
            // For a free refresh the text is green, 140 wide and centred, because every icon was
            // hidden above.
            if (refreshTimes == 0)
            {
                txtCost.text = "[00ff00]本次免费";
                txtCost.SetDimensions(140, 44);
                this.txtCost.gameObject.transform.localPosition = Vector3.zero;
                isCanRefresh = true;
                btnRefresh.hint.status = 1;
            }
            else
            {
                // Paid refreshes are capped by payMaxTimes. With payMaxTimes 5 and refresh_times
                // 5, the button is disabled and the used-up text is shown.
                var ret = shopcfg.payMaxTimes - respinfo.refresh_times;
                if (ret <= 0)
                {
                    btnRefresh.isEnabled = false;
                    txtCost.text = "[ff0000]今日刷新次数已用完";
                    txtCost.SetDimensions(140, 44);
                    this.txtCost.gameObject.transform.localPosition = Vector3.zero;
                }
                else
                {
                    string colorString = "[ff0000]";
                    var cellsumi = 0;
                    // Tries each refresh currency in config order. The first whose balance covers
                    // the price turns the text green, allows the refresh and ends the loop. Before
                    // that match, each unaffordable currency shows payRefreshCurrencys[0]'s icon,
                    // so with none affordable the red price sits next to that icon.
                    for (int i = 0; i < shopcfg.payRefreshCurrencys.Count; i++)
                    {
                        if (refreshTimes <= PlayerManager.instance.GetPlayerMoney(shopcfg.payRefreshCurrencys[i]))
                        {
                            colorString = "[00ff00]";
                            // Icon slots in nRefreshCurreySp: bind_coin 0, bind_gold 1, gold and
                            // pk_honor 2, clash_point 3, dungeon_boss_point 4.
                            if (shopcfg.payRefreshCurrencys[i] == "bind_coin"/*绑定元宝*/)
                            {
                                nRefreshCurreySp[0].gameObject.SetActive(true);
                            }
                            else if (shopcfg.payRefreshCurrencys[i] == "bind_gold"/*绑定铜钱*/)
                            {
                                nRefreshCurreySp[1].gameObject.SetActive(true);
                            }
                            else if (shopcfg.payRefreshCurrencys[i] == "gold"/*铜钱*/)
                            {
                                nRefreshCurreySp[2].gameObject.SetActive(true);
                            }
                            else if (shopcfg.payRefreshCurrencys[i] == "clash_point")
                            {
                                nRefreshCurreySp[3].gameObject.SetActive(true);
                            }
                            else if (shopcfg.payRefreshCurrencys[i] == "dungeon_boss_point")
                            {
                                nRefreshCurreySp[4].gameObject.SetActive(true);
                            }
                            else if (shopcfg.payRefreshCurrencys[i] == "pk_honor"/*神殿威望*/)
                            {
                                nRefreshCurreySp[2].gameObject.SetActive(true);
                            }
                            cellsumi = i;
                            nRefreshCurreySp[0].gameObject.SetActive(false);
                            isCanRefresh = true;
                            break;
                        }

                        if (shopcfg.payRefreshCurrencys[0] == "bind_coin"/*绑定元宝*/)
                        {
                            nRefreshCurreySp[0].gameObject.SetActive(true);
                        }
                        else if (shopcfg.payRefreshCurrencys[0] == "bind_gold"/*绑定铜钱*/)
                        {
                            nRefreshCurreySp[1].gameObject.SetActive(true);
                        }
                        else if (shopcfg.payRefreshCurrencys[0] == "gold"/*铜钱*/)
                        {
                            nRefreshCurreySp[2].gameObject.SetActive(true);
                        }
                        else if (shopcfg.payRefreshCurrencys[0] == "clash_point")
                        {
                            nRefreshCurreySp[3].gameObject.SetActive(true);
                        }
                        else if (shopcfg.payRefreshCurrencys[0] == "dungeon_boss_point")
                        {
                            nRefreshCurreySp[4].gameObject.SetActive(true);
                        }
                        else if (shopcfg.payRefreshCurrencys[0] == "pk_honor"/*神殿威望*/)
                        {
                            nRefreshCurreySp[2].gameObject.SetActive(true);
                        }

                    }

                    // A paid cost shows the colour code plus the price, narrowed to 82 and shifted
                    // 26 right to leave room for the currency icon.
                    txtCost.text = colorString + refreshTimes;
                    txtCost.SetDimensions(82, 44);
                    this.txtCost.gameObject.transform.localPosition = new Vector3(26, 0, 0);
                    btnRefresh.isEnabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Page -1 marks the first load and becomes 1. A null respinfo yields an empty list, so
    /// itemCount is 0 and the empty label shows. New rows are cloned under the template's parent,
    /// with its scale and position, only when the page needs more rows than exist; the grid's
    /// Reposition then lays them out.
    /// </summary>
    void CommonMallUpdate(int page, Action<int> onComplete)
    {
        if (page == -1)
        {
            page = 1;
        }
        List<NetProtocol.NewShopGoodsInfo> allGoods;
        if (respinfo == null)
        {
            allGoods = new List<NetProtocol.NewShopGoodsInfo>();
        }
        else
        {
            allGoods = new List<NetProtocol.NewShopGoodsInfo>(respinfo.shop_goods_info);
        }
        itemCount = allGoods.Count;
        List<NetProtocol.NewShopGoodsInfo> pageGoods = MallManager.instance.GetPageData<NetProtocol.NewShopGoodsInfo>(page, allGoods);
        for (int i = 0; i < pageGoods.Count; i++)
        {
            GameObject go = null;
            MallShopItem item = null;
            if (i >= nMallItemList.Count)
            {
                go = (GameObject)UnityEngine.Object.Instantiate(nShopItem);
                item = go.GetComponent<MallShopItem>();
                go.transform.parent = nShopItem.transform.parent;
                go.transform.localScale = nShopItem.transform.localScale;
                go.transform.localPosition = nShopItem.transform.localPosition;
                nMallItemList.Add(item);
            }
            else
            {
                go = nMallItemList[i].gameObject;
                item = nMallItemList[i];
            }
            item.SetAllShopInfo(pageGoods[i],1);
        }


        // Rows beyond the current page stay pooled but hidden: with 10 rows and a 4-item page,
        // rows 4 to 9 are inactive.
        for (int i = 0; i < nMallItemList.Count; i++)
        {
            if (i >= pageGoods.Count)
            {
                nMallItemList[i].gameObject.SetActive(false);
            }
            else
            {
                nMallItemList[i].gameObject.SetActive(true);
            }
        }

        pageScrollView.Reposition();
        if (onComplete != null)
        {
            onComplete(page);
        }
    }

    /// <summary>
    /// Both arrows stay disabled until the callback given to mallPageNav.Init runs UpdateNavButton.
    /// isFirst replaces the page with -1, so the list restarts at page 1.
    /// </summary>
    void OnUpdatePanelInfo(int page, bool isFirst = false)
    {
        emptyLabel.gameObject.SetActive(false);
        left.isEnabled = false;
        right.isEnabled = false;
        page = !isFirst ? page : -1;
        CommonMallUpdate(page, currentPage =>
        {
            mallPageNav.Init(
                currentPage,
                MallManager.instance.GetPageCount(itemCount),
                1, () => { UpdateNavButton(); });
            // Emptiness is judged by the total itemCount, not by the visible rows as in
            // ClashMallShopView.
            emptyLabel.gameObject.SetActive(itemCount == 0);
        });
    }

    void UpdateNavButton()
    {
        // A single page hides both arrows and the navigator. Otherwise right stays enabled while
        // CurrentPage is below MaxPage.
        if (mallPageNav.MaxPage == 1)
        {
            left.gameObject.SetActive(false);
            right.gameObject.SetActive(false);
            mallPageNav.gameObject.SetActive(false);
        }
        else
        {
            left.gameObject.SetActive(true);
            right.gameObject.SetActive(true);
            mallPageNav.gameObject.SetActive(true);
            left.isEnabled = mallPageNav.CurrentPage > 1;
            right.isEnabled = mallPageNav.CurrentPage <= mallPageNav.MaxPage - 1;
        }
    }

    /// <summary>
    /// With shopcfg null, this only hides the template and repositions the grid.
    /// </summary>
    internal void UpdateCurrency()
    {
        if (shopcfg != null)
        {
            NetProtocol.PlayerAllInfo data = PlayerManager.me;
            List<string> nameList = new List<string>();
            List<int> valueList = new List<int>();
            // The template is activated before cloning so NGUITools.AddChild clones come out
            // active. It is hidden again at the end so only the clones show.
            nCurrencyObj.gameObject.SetActive(true);
            int num = 0;
            // Currency rows are reused by index and created only when this shop lists more
            // currencies than any shop before. A currency name not matched below takes its balance
            // from the player's money lookup, so valueList stays as long as nameList.
            for (int i = 0; i < shopcfg.showCurrencys.Count; i++)
            {
                var option = default(CurrencyOption);
                var dict = default(GameObject);
                if (i >= CurrencyList.Count)
                {
                    GameObject go = NGUITools.AddChild(nParentObj.gameObject, nCurrencyObj);
                    // Each row holds a ClonePrefab, and its CurrencyOption is what gets
                    // initialised below.
                    option = go.GetComponentInChildren<ClonePrefab>().GetObject<CurrencyOption>(true);
                    dict = go;
                    CurrencyList.Add(option);
                    CurrencyObjList.Add(go);
                }
                else
                {
                    option = CurrencyList[i];
                    dict = CurrencyObjList[i];
                }
                nameList.Add(shopcfg.showCurrencys[i]);
                if (shopcfg.showCurrencys[i] == "bind_coin")
                    valueList.Add(data.bind_coin);
                else if (shopcfg.showCurrencys[i] == "bind_gold")
                    valueList.Add(data.bind_gold);
                else if (shopcfg.showCurrencys[i] == "gold")
                    valueList.Add(data.gold);
                else if (shopcfg.showCurrencys[i] == "dungeon_boss_point")
                    valueList.Add(data.dungeon_boss_point);
                else if (shopcfg.showCurrencys[i] == "pk_honor"/*神殿威望*/)
                    valueList.Add(data.pk_honor);
                else if (shopcfg.showCurrencys[i] == "cross_fight_point"/*跨服竞技积分*/)
                    valueList.Add(data.cross_fight_point);
                else if (shopcfg.showCurrencys[i] == "clash_point")
                    valueList.Add(data.clash_point);
                else
                    valueList.Add(PlayerManager.instance.GetPlayerMoney(shopcfg.showCurrencys[i]));
                // num ends as the last currency index, and rows above it are hidden: 2 currencies
                // after a 4-currency shop leave rows 2 and 3 inactive.
                num = i;
            }
            for (int k = 0; k < CurrencyObjList.Count; k++)
            {
                if (k > num)
                {
                    CurrencyObjList[k].SetActive(false);
                }
                else
                {
                    CurrencyObjList[k].SetActive(true);
                }
            }
            // This runs after all rows exist, so CurrencyList[j] is valid for each listed
            // currency.
            for (int j = 0; j < shopcfg.showCurrencys.Count; j++)
            {
                CurrencyList[j].Init(CurrencyParam.Create(nameList[j], valueList[j]));
            }
        }
        nCurrencyObj.gameObject.SetActive(false);
        nParentObj.Reposition();
    }

    /// <summary>
    /// isDyz is inverted into isFirst. The default false reloads page 1, while true keeps
    /// mallPageNav.CurrentPage, which is how ShopComPanel.KeepCurrentPage calls it.
    /// </summary>
    void MallChangePanel(bool isDyz = false)
    {
        left.gameObject.SetActive(true);
        right.gameObject.SetActive(true);
        mallPageNav.gameObject.SetActive(true);
        panelTransform.localPosition = new Vector3(0, 0, 0);
        OnUpdatePanelInfo(mallPageNav.CurrentPage, !isDyz);
    }

    internal void UpdatePanelInfo()
    {
        MallChangePanel();
    }

}
