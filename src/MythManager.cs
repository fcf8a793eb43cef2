/*
 * Caches the mysterious shop state sent by the server (refresh cost, free refresh count, cooldown,
 * goods and lucky list) and tells the UI through PureMVC notifications when it changes. OnInit
 * registers the four response handlers and a one-shot scene-entered listener that sends the first
 * two requests; OnDispose removes them. Shop responses re-sort goods by cell and may raise a red
 * point, lucky responses re-sort the lucky list, and a shop-change response only triggers a fresh
 * lucky request.
 */
using NetProtocol;
using System.Collections.Generic;
using PrireLin.Managers;
using PureMVC.Patterns;
using System;
public class MythManager : ManagerTemplate<MythManager>
{
    /// <summary>
    /// Cooldown from the last shop response that raised a red point; starting at -1 makes the first
    /// response raise one whenever next_cd is not -1.
    /// </summary>
    int lastRefreshTime = -1;

    /// <summary>
    /// Null until the first shop response, then replaced, not edited, by each later one.
    /// </summary>
    List<ShopInfo> showInfoList;

    public bool IsDirty
    {
        get
        {
            return isDirty;
        }
    }
    /// <summary>
    /// Null until the first lucky response, then replaced by each later one.
    /// </summary>
    List<LuckyInfo> luckyInfoList;
    public int RefreshCost
    {
        get
        {
            return refreshCost;
        }
    }
    public string RefreshType
    {

        get
        {
            return refreshMoneyType;
        }
    }
    public int FreeTimes
    {
        get
        {
            return freeTimes;
        }
    }
    public int RefreshTime
    {
        get
        {
            return refreshTime;
        }
    }
    public List<ShopInfo> ShowInfoList
    {
        get
        {
            return showInfoList;
        }
    }


    public List<LuckyInfo> LuckyInfoList
    {
        get
        {
            return luckyInfoList;
        }
    }

    int refreshCost = 0;
    string refreshMoneyType = string.Empty;
    int refreshTime = 0;
    int freeTimes = 0;

    bool isDirty = false;

    protected override void OnInit()
    {
        ProtocolManager.AddListener((ushort)Protocol.SMSG_GET_WORLD_BOSS_MYSTERIOUS_SHOP_TIMES_RESP, OnMythResp);
        ProtocolManager.AddListener((ushort)Protocol.SMSG_GET_WORLD_BOSS_MYSTERIOUS_SHOP_LUCKY_RESP, OnMythLuckyResp);
        ProtocolManager.AddListener((ushort)Protocol.SMSG_REFRESH_WORLD_BOSS_MYSTERIOUS_SHOP_INFO_RESP, OnMythLuckyChangeResp);
        ProtocolManager.AddListener((ushort)Protocol.SMSG_REFRESH_WORLD_BOSS_MYSTERIOUS_FREE_TIMES_RESP, OnMythFreeTimesResp);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneLoaded);
    }

    protected override void OnDispose()
    {
        ProtocolManager.RemoveListener((ushort)Protocol.SMSG_GET_WORLD_BOSS_MYSTERIOUS_SHOP_TIMES_RESP, OnMythResp);
        ProtocolManager.RemoveListener((ushort)Protocol.SMSG_GET_WORLD_BOSS_MYSTERIOUS_SHOP_LUCKY_RESP, OnMythLuckyResp);
        ProtocolManager.RemoveListener((ushort)Protocol.SMSG_REFRESH_WORLD_BOSS_MYSTERIOUS_SHOP_INFO_RESP, OnMythLuckyChangeResp);
        ProtocolManager.RemoveListener((ushort)Protocol.SMSG_REFRESH_WORLD_BOSS_MYSTERIOUS_FREE_TIMES_RESP, OnMythFreeTimesResp);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneLoaded);
    }

    private void OnMythFreeTimesResp(params object[] args)
    {
        MysteriousFreeTimesResp ddd = args[1] as MysteriousFreeTimesResp;
        // Updates only the free count and cooldown; lastRefreshTime is left alone, so this handler
        // never raises the red point.
        freeTimes = ddd.free_times;
        refreshTime = ddd.next_cd;
        Facade.Instance.SendNotification("mall_update_panel", (int)MallMainPagePanel.MajorTabType.MT_Myth);
    }

    private void OnMythLuckyChangeResp(params object[] args)
    {
        // The response body is not read; the fresh lucky list arrives later through
        // OnMythLuckyResp.
        SocketManager.instance.SendMessage((ushort)Protocol.CMSG_GET_WORLD_BOSS_MYSTERIOUS_SHOP_LUCKY, null);
    }



    private void OnSceneLoaded(params object[] args)
    {
        // Removes itself first, so the two requests go out only on the first scene entry after
        // OnInit.
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneLoaded);
        SocketManager.instance.SendMessage((ushort)Protocol.CMSG_GET_WORLD_BOSS_MYSTERIOUS_SHOP_TIMES, null);
        SocketManager.instance.SendMessage((ushort)Protocol.CMSG_GET_WORLD_BOSS_MYSTERIOUS_SHOP_LUCKY, null);
    }

    private void OnMythLuckyResp(params object[] args)
    {
        MysteriousShopLuckyResp resp = args[1] as MysteriousShopLuckyResp;
        // Copies the server array into a new list, so sorting reorders the list and leaves the
        // response array as it was.
        luckyInfoList = new List<LuckyInfo>(resp.lucky_data);
        ResortLuckyList();
        Facade.Instance.SendNotification("update_lucky_list");
    }

    private void ResortLuckyList()
    {
        // Top entries (is_top 1) come first, then the rest; each group is sorted by times, highest
        // first. E.g. top times [2,5] and normal [9] give [5,2,9]. List.Sort is not stable, so
        // entries with equal times may swap.
        List<LuckyInfo> TopList = luckyInfoList.FindAll((e) => { return e.is_top == 1; });
        List<LuckyInfo> normalList = luckyInfoList.FindAll((e) => { return e.is_top != 1; });
        TopList.Sort((LuckyInfo e1, LuckyInfo e2) => {
            return e1.times < e2.times ? 1 : (e1.times > e2.times ? -1 : 0);
        });

        normalList.Sort((LuckyInfo e1, LuckyInfo e2) => {
            return e1.times < e2.times ? 1 : (e1.times > e2.times ? -1 : 0);
        });

        TopList.AddRange(normalList);

        luckyInfoList = TopList;
    }

    private void OnMythResp(params object[] args)
    {
        MysteriousShopInfoResp resp = args[1] as MysteriousShopInfoResp;
        refreshCost = resp.refresh_cost_value;
        refreshMoneyType = resp.refresh_cost_type;
        refreshTime = resp.next_cd;
        freeTimes = resp.free_times;

        DaltaVo.Log("here");
        // Only a cooldown that differs from the last recorded one lights the myth shop red point
        // with value 1 and records the new cooldown.
        if(lastRefreshTime != refreshTime)
        {
            DaltaVo.Log("here1");

            RedPointEventData dat = new RedPointEventData(RedPointEventData.FuncType.FET_MYTH_SHOP, 1);
            ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)dat._FunctionType, dat.nData, true);
            lastRefreshTime = refreshTime;
        }
   
        showInfoList = new List<ShopInfo>(resp.shop_data);
        ResortShopList();
        // Both this and the free times handler refresh the mall panel on the myth tab.
        Facade.Instance.SendNotification("mall_update_panel", (int)MallMainPagePanel.MajorTabType.MT_Myth);
    }

    private void ResortShopList()
    {
        showInfoList.Sort((ShopInfo e1, ShopInfo e2) => {
            // Ascending by cell, e.g. cells 3,1,2 become 1,2,3.
            return e1.cell < e2.cell ? -1 : (e1.cell > e2.cell ? 1 : 0);
        });
    }
}
