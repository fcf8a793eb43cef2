/*
 * Caches shop data from several server replies and serves it to shop panels. Classic mall pages
 * are kept in mallData by type, and mallDataDirty marks the pages the server has reported as
 * changed. Probability shops are kept per type in mProbabilityDic, with type 1 also held as
 * dungeonShopInfo. Configurable shops are kept in allShopData by shop id, and level-sale goods are
 * requested again on every scene entry. Request methods only send messages: the caches change when
 * the matching reply arrives, which then refreshes open panels or sends PureMVC notifications.
 */
using System.Collections;
using System.Collections.Generic;
using Config;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;

public class MallManager : ManagerTemplate<MallManager>
{

    /// <summary>
    /// True marks the cached page for that type as stale. IsDirty returns false for a type never
    /// seen, so an unknown type looks the same as a fresh one.
    /// </summary>
    private Dictionary<int, bool> mallDataDirty;
    /// <summary>
    /// Holds the last list reply per mall type, replaced whole by each OnMallShopListResp.
    /// </summary>
    private Dictionary<int, MallShoplistResp> mallData;
    /// <summary>
    /// Entries are overwritten per shop_id and never removed, so a shop missing from a later reply
    /// keeps its old data.
    /// </summary>
    public Dictionary<int, NewShopInfo> allShopData;

    public const int ITEM_COUNT_PER_PAGE = 6;

    /// <summary>
    /// Stays null until the first level-sale list reply, and OnLevelSaleBuyResp reads it without a
    /// check.
    /// </summary>
    private List<LevelSaleGoods> levelSaleList;

    private QuickBuyDataTbl quickBuyDataTbl;    //商城快捷购买配置表

    private MallDescTbl mallDescTbl;    //商城描述npc对话

    public DataNewShopTbl mDataNewShopTbl;

    private DataNewShopGoodsTbl mDataNewShopGoodsTbl;

    /// <summary>
    /// Refers to the same reply as mProbabilityDic[1]. GetDungeonShopRefreshCount and
    /// GetDungeonShopRefreshCostType read it unchecked, so they need a type 1 reply first.
    /// </summary>
    private ProbabilityShopInfoResp dungeonShopInfo;

    private Dictionary<int, ProbabilityShopInfoResp> mProbabilityDic = new Dictionary<int, ProbabilityShopInfoResp>();

    /// <summary>
    /// Maps a probability shop type to a panel path, filled by AddPlaneEx. A reply of that type
    /// then calls updateData(0) on the panel if it is open.
    /// </summary>
    private Dictionary<int, string> mPanelEx = new Dictionary<int, string>();


    protected override void OnInit()
    {
        mallDescTbl = DataManager.instance.GetData<MallDescTbl>(ResConfig.TPL_MALL_DESC);
        mDataNewShopTbl = DataManager.instance.GetData<DataNewShopTbl>(ResConfig.TPL_NEW_SHOP_TBL);
        mDataNewShopGoodsTbl = DataManager.instance.GetData<DataNewShopGoodsTbl>(ResConfig.TPL_NEW_SHOP_GOODS_TBL);
        mallDataDirty = new Dictionary<int, bool>();
        // Types 5 and 6 report IsDirty true until their first list reply arrives. Every other type
        // reports false until a change notice comes in.
        mallDataDirty.Add(5, true);
        mallDataDirty.Add(6, true);
        mallData = new Dictionary<int, MallShoplistResp>();
        allShopData = new Dictionary<int, NewShopInfo>();
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_MallList, OnMallShopListResp);
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_MallChange, OnMallChangeResp);
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_MallBuy, OnBuyResp);

        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneLoaded);
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_LevelSaleList, OnLevelSaleListResp);
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_LevelSaleBuy, OnLevelSaleBuyResp);

        //for dungeon point shop message
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_NEW_SHOP_MALL_LIST, _OnGetDungeonShopMallListSucResp);
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_ALL_SHOP_COM_LIST, _OnGetAllShopComInfoResp);
    }

    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_MallList, OnMallShopListResp);
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_MallChange, OnMallChangeResp);
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_MallBuy, OnBuyResp);

        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneLoaded);
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_LevelSaleList, OnLevelSaleListResp);
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_LevelSaleBuy, OnLevelSaleBuyResp);


        //for dungeon point shop message
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_NEW_SHOP_MALL_LIST, _OnGetDungeonShopMallListSucResp);
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_ALL_SHOP_COM_LIST, _OnGetAllShopComInfoResp);
    }

    private void _OnGetDungeonShopMallListSucResp(params System.Object[] args)
    {
        ProbabilityShopInfoResp resp = args[1] as ProbabilityShopInfoResp;
        // Each reply is cached by its type before any panel refresh, so the getters already return
        // the new data when the panels read it.
        mProbabilityDic[resp.type] = resp;
        if (resp.type == 1)   //副本积分
        {
            dungeonShopInfo = args[1] as ProbabilityShopInfoResp;
            DungeonPointShopView panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Arena/DungeonPointShopPanel") as DungeonPointShopView;
            if (panel != null)
            {
                panel.UpdatePanelInfo();
            }
        }
        // A single reply can refresh both DungeonPointShopPanel and a registered panel, when type
        // 1 is also in mPanelEx.
        if (mPanelEx.ContainsKey(resp.type))
        {
            Panel panel = ManagerTemplate<UIManager>.instance.getPanel(mPanelEx[resp.type]);
            if (panel != null)
            {
                 panel.updateData(0);
            }
        }
    }

    private void _OnGetAllShopComInfoResp(params System.Object[] args)
    {
        NewShopInfoResp resp = args[1] as NewShopInfoResp;
        if (resp != null)
        {
            foreach (NewShopInfo info in resp.shop_info)
            {
                allShopData[info.shop_id] = info;
            }
            ShopComPanel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Npc/ShopComPanel") as ShopComPanel;
            if (panel != null)
            {
                panel.UpdateContent();
            }
            // The red point is recomputed after the merge, so it reflects the refresh count that
            // just arrived.
            UpdateShineForShop();
        }
    }

    public void UpdateShineForShop() {
        // Only shop id 8 is checked, and only while UI 50 is open for the player. Otherwise
        // MB_ShenMiShop keeps its last value.
        if (allShopData.ContainsKey(8) && ManagerTemplate<PlayerManager>.instance.isOpenUI(50)) {
            NewShopInfo info = allShopData[8];
            if (info != null)
            {
                CfgNewShop shopInfo = ManagerTemplate<MallManager>.instance.GetAllShopInfoByID(info.shop_id);
                if (shopInfo != null)
                {
                    int price = 0;
                    // The current refresh price is payPrice[refresh_times], clamped to the last
                    // entry. With prices 0, 20, 50 and 5 refreshes, the price is 50. A zero price
                    // sets the red point to 1, and any other price sets it to 0.
                    if (info.refresh_times < shopInfo.payPrice.Count)
                    {
                        price = shopInfo.payPrice[info.refresh_times];
                    }
                    else { 
                        price = shopInfo.payPrice[shopInfo.payPrice.Count-1];
                    }
                    if (price == 0)
                    {
                        ManagerTemplate<RedPointManager>.instance.updateRedPoint("MB_ShenMiShop", 1);
                        ManagerTemplate<RedPointManager>.instance.updateRedPoint("MB_ShenMiShop", 1);
                    }
                    else {
                        ManagerTemplate<RedPointManager>.instance.updateRedPoint("MB_ShenMiShop", 0);
                        ManagerTemplate<RedPointManager>.instance.updateRedPoint("MB_ShenMiShop", 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the same price rule to any shop id and returns the result instead of showing it.
    /// Returns false when the shop or its config row is unknown.
    /// </summary>
    public bool UpdateShineFor_SomeShop(int id) {
        if (allShopData.ContainsKey(id))
        {
            NewShopInfo info = allShopData[id];
            if (info != null)
            {
                CfgNewShop shopInfo = ManagerTemplate<MallManager>.instance.GetAllShopInfoByID(info.shop_id);
                if (shopInfo != null)
                {
                    int price = 0;
                    if (info.refresh_times < shopInfo.payPrice.Count)
                    {
                        price = shopInfo.payPrice[info.refresh_times];
                    }
                    else
                    {
                        price = shopInfo.payPrice[shopInfo.payPrice.Count - 1];
                    }
                    if(price == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
        return false;
    }

    public int GetDungeonShopRefreshCount()
    {
        return dungeonShopInfo.pay_times;
    }
    public string GetDungeonShopRefreshCostType()
    {
        return dungeonShopInfo.refresh_currency_type;
    }
    /// <summary>
    /// Unlike the two getters above, this one returns 0 before any type 1 reply has arrived.
    /// </summary>
    public int GetDungeonShopRefreshCost() {
        if (dungeonShopInfo == null) {
            return 0;
        }
        return dungeonShopInfo.refresh_currency_value;
    }
    public List<ProbabilityShopInfo> GetDungeonShopItemListInfo()
    {
        if (dungeonShopInfo == null)
        {
            return new List<ProbabilityShopInfo>();
        }
        // Returns a new list, so a caller can reorder or edit it without changing the cached
        // reply's array.
        return new List<ProbabilityShopInfo>(dungeonShopInfo.probability_shop_info);
    }

    //雷台商店
    public void AddPlaneEx(int type, string ui)
    {
        mPanelEx[type] = ui;
    }

    public void GetProbabilityMallType(int type)
    {
        ProbabilityShopInfoReq infoReq = new ProbabilityShopInfoReq();
        // The type is narrowed to short for the request, and the reply is handled by
        // _OnGetDungeonShopMallListSucResp.
        infoReq.type = (short)type; 
        ProtocolManager.instance.SendMessage((int)PROTOCOL_MSG.ID_NEW_SHOP_MALL_LIST, infoReq);
    }

    /// <summary>
    /// These per-type getters fall back to an empty list, 0 or string.Empty until a reply for that
    /// type has arrived.
    /// </summary>
    public List<ProbabilityShopInfo> GetProbabilityShopItemListInfo(int type)
    {
        if (!mProbabilityDic.ContainsKey(type))
        {
            return new List<ProbabilityShopInfo>();
        }
        return new List<ProbabilityShopInfo>(mProbabilityDic[type].probability_shop_info);
    }

    public int GetProbabilityRefreshCost(int type)
    {
        if (!mProbabilityDic.ContainsKey(type))
        {
            return 0;
        }
        return mProbabilityDic[type].refresh_currency_value;
    }

    public int GetProbabilityShopRefreshCount(int type)
    {
        if (!mProbabilityDic.ContainsKey(type))
        {
            return 0;
        }
        return mProbabilityDic[type].pay_times;
    }

    public string GetProbabilityShopRefreshCostType(int type)
    {
        if (!mProbabilityDic.ContainsKey(type))
        {
            return string.Empty;
        }
        return mProbabilityDic[type].refresh_currency_type;
    }

    /// <summary>
    /// Sends the same request as GetProbabilityMallType(1).
    /// </summary>
    public void GetDungeonShopInfo() {
        ProbabilityShopInfoReq infoReq = new ProbabilityShopInfoReq();
        infoReq.type = 1;
        ProtocolManager.instance.SendMessage((int)PROTOCOL_MSG.ID_NEW_SHOP_MALL_LIST, infoReq);
    }

    public void BuyDungeonPointMallItem(long shopid)
    {
        
        ProbabilityShopBuyReq infoReq = new ProbabilityShopBuyReq();
        infoReq.shopid = (int)shopid;
        ProtocolManager.instance.SendMessage((int)PROTOCOL_MSG.ID_NEW_SHOP_MALL_BUY, infoReq);
    }

    public void BuyAllMallItem(BuyShopGoodsReq req)
    {
        ProtocolManager.instance.SendMessage((int)PROTOCOL_MSG.ID_ALL_SHOP_BUY, req);
    }


    /// <summary>
    /// This class registers no listener for the refresh or probability-buy replies.
    /// </summary>
    public void RefreshDungeonShopInfo() {
        ProbabilityShopRefreshReq infoReq = new ProbabilityShopRefreshReq();
        infoReq.type = 1;
        ProtocolManager.instance.SendMessage((int)PROTOCOL_MSG.ID_NEW_SHOP_REFRESH, infoReq);
    }

    public void RefreshAllComShopInfo(int id) {
        RefreshShopReq infoReq = new RefreshShopReq();
        infoReq.shop_id = id;
        ProtocolManager.instance.SendMessage((int)PROTOCOL_MSG.ID_ALL_SHOP_REFRESH, infoReq);
    }

    /// <summary>
    /// 获取商城描述
    /// </summary>
    /// <param name="mallType"></param>
    /// <returns></returns>
    public string GetMalLDesc(int mallType)
    {
        MallDescInfo info = mallDescTbl.data.Find(e => e.mallType == mallType);
        // Falls back to a fixed text when no config row matches mallType.
        if (info == null) {
            return "命运也是一部分";
        }
        return info.text;
    }

    private void OnLevelSaleBuyResp(params System.Object[] args)
    {
        LevelSaleBuyResp resp = args[1] as LevelSaleBuyResp;
        // On failure, levelSaleList is left unchanged and no notification is sent.
        if (resp.result != (int)ErrorCode.SUCCESS)
        {

            return;
        }
        // A shopid missing from the cached list is ignored. A match is marked as bought in place,
        // then mall_update_panel is sent with 0.
        int index = levelSaleList.FindIndex(e => e.shopid == resp.shopid);
        if (index < 0)
        {
            return;
        }
        LevelSaleGoods info = levelSaleList[index];
        info.is_buy = 1;
        Facade.Instance.SendNotification("mall_update_panel", 0);
    }

    /// <summary>
    /// 等级商城物品信息
    /// </summary>
    /// <param name="args"></param>
    private void OnLevelSaleListResp(params System.Object[] args)
    {
        LevelSaleListResp resp = args[1] as LevelSaleListResp;
        levelSaleList = null;
        // Each reply replaces the whole list with a new list built from resp.list.
        levelSaleList = new List<LevelSaleGoods>(resp.list);
    }

    /// <summary>
    /// 进入场景时请求等级商城物品数据
    /// </summary>
    /// <param name="args"></param>
    private void OnSceneLoaded(params System.Object[] args)
    {
        // Sent through SocketManager with a null body on every SCENE_ENTERED event.
        SocketManager.instance.SendMessage((int)PROTOCOL_MSG.ID_LevelSaleList, null);
    }

    private void OnMallChangeResp(params System.Object[] args)
    {
        MallChangeResp resp = args[1] as MallChangeResp;
        // Only marks the page stale and notifies listeners; the cached list itself is not replaced
        // here.
        UpdateDirty(resp.type, true);
        Facade.Instance.SendNotification("mall_data_dirty", resp.type);
    }

    private void OnBuyResp(params System.Object[] args)
    {
        MallBuyshopResp resp = args[1] as MallBuyshopResp;
        if (resp.result == (int)ErrorCode.SUCCESS)
        {         
            TipsManager.ShowTip("购买成功");
        }
        //根据商品ID判断数量
        MallShoplistResp data = MallManager.instance.GetData((int)resp.type);
        for (int i = 0; i < data.list.Length; i++)
        {
            MallShopInfo info = data.list[i];
            if (info.id == resp.shopinfo.id)
            {
                data.list[i] = resp.shopinfo;
                break;
            }
        }
        Facade.Instance.SendNotification("mall_update_panel", (int)resp.type);
        // The buy dialog is closed after every buy reply, successful or not.
        Facade.Instance.SendNotification("mall_show_dialog", MallDialog.Close());
    }

    /// <summary>
    /// Inserts or overwrites, which is the same as assigning through the indexer.
    /// </summary>
    private void UpdateDirty(int pageIndex, bool isDirty)
    {
        if (mallDataDirty.ContainsKey(pageIndex))
        {
            mallDataDirty[pageIndex] = isDirty;
        }
        else
        {
            mallDataDirty.Add(pageIndex, isDirty);
        }
    }
    private void UpdateData(int pageIndex, MallShoplistResp data)
    {
        if (mallData.ContainsKey(pageIndex))
        {
            mallData[pageIndex] = data;
        }
        else
        {
            mallData.Add(pageIndex, data);
        }
    }
    public List<T> GetPageData<T>(int page, IEnumerable<T> result)
    {
        // Copies the sequence into a list and hands it to the List overload.
        return GetPageData(page, new List<T>(result));
    }
    /// <summary>
    /// Pages are 1-based and 6 items long, and any page below 1 is treated as page 1. For example,
    /// 14 items on page 3 give start 12 and count min(14 - 12, 6) = 2.
    /// </summary>
    public List<T> GetPageData<T>(int page, List<T> result)
    {
        if (result == null)
        {
            return new List<T>();
        }
        if (page < 1)
        {
            page = 1;
        }
        int resultCount = result.Count;
        int start = (page - 1) * ITEM_COUNT_PER_PAGE;
        // A start past the last item returns an empty list instead of letting GetRange throw.
        if (start >= resultCount)
        {
            return new List<T>();
        }
        resultCount = resultCount - start < ITEM_COUNT_PER_PAGE ? resultCount - start : ITEM_COUNT_PER_PAGE;
        return result.GetRange(start, resultCount);
    }
    /// <summary>
    /// Ceiling division: 12 items give 2 pages, 13 give 3 and 0 give 0.
    /// </summary>
    public int GetPageCount(int itemCount)
    {
        int result = itemCount / ITEM_COUNT_PER_PAGE;
        
        if (itemCount % ITEM_COUNT_PER_PAGE == 0)
        {
            return result;
        }
        else
        {
            return result + 1;
        }
    }

    private void OnMallShopListResp(params System.Object[] args)
    {
        MallShoplistResp resp = args[1] as MallShoplistResp;
        int pageIndex = resp.type;
        UpdateData(pageIndex, resp);

        // Storing the reply clears the dirty flag for its type before the panels are told to
        // update.
        UpdateDirty(pageIndex, false);

        Facade.Instance.SendNotification("mall_update_panel", (int)resp.type);
    }

    public bool IsDirty(int index)
    {
        if (!mallDataDirty.ContainsKey(index))
        {
            return false;
        }
        return mallDataDirty[index];
    }

    /// <summary>
    /// Looks only in the arena mall page and matches goods_id rather than id. Returns null when
    /// that page isn't cached or holds no match.
    /// </summary>
    public MallShopInfo GetMallShopInfo(int goods_id)
    {
        MallShoplistResp arenaData = GetData((int)MallType.WZ_SHOP_ARENA);
        if (arenaData == null)
        {
            return null;
        }
        var mallShopArr = arenaData.list;
        for (int i = 0; i < mallShopArr.Length; i++)
        {
            MallShopInfo info = mallShopArr[i];
            if (info.goods_id == goods_id)
            {
                return info;
            }
        }
        return null;
    }

    public MallShoplistResp GetData(int type)
    {
        if (mallData.ContainsKey(type))
        {
            return mallData[type];
        }
        return null;
    }

    public List<LevelSaleGoods> GetLevelSaleList()
    {
        return levelSaleList;
    }

    /// <summary>
    /// 新商店表信息
    /// </summary>
    public CfgNewShop GetAllShopInfoByID(int id)
    {
        // Scans the config rows linearly by id. Returns null when the table is missing or has no
        // matching row.
        if (mDataNewShopTbl != null)
        {
            for (int i = 0; i < mDataNewShopTbl.data.Count; ++i)
            {
                if (mDataNewShopTbl.data[i].id == id)
                {
                    return mDataNewShopTbl.data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 新商店表商品详细信息
    /// </summary>
    public CfgNewShopGoods GetAllShopGoodsInfoByID(int id)
    {
        // Uses the same linear scan, matching on shopGoodsId.
        if (mDataNewShopGoodsTbl != null)
        {
            for (int i = 0; i < mDataNewShopGoodsTbl.data.Count; ++i)
            {
                if (mDataNewShopGoodsTbl.data[i].shopGoodsId == id)
                {
                    return mDataNewShopGoodsTbl.data[i];
                }
            }
        }
        return null;
    }
}
