// Tests of the rules that jobs rest on in the game's managers: the hero's money and
// opened functions in PlayerManager, red point counts in RedPointManager, the recharge payment
// answered by the SDK stand-in, the resource versions in VersionManager, and rows of the text and
// tips tables. Messages reach the managers as ProtocolManager hands them on: the body encoded by the
// game's codec, then Receive(code, bytes).
using System;
using System.Collections.Generic;
using System.Linq;
using Config;
using NetProtocol;
using PrireLin;
using PrireLin.Managers;
using PrireLin.Net.Protocol;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class ManagerTests : IDisposable
{
    static bool dataLoaded;

    public ManagerTests()
    {
        _ = GameRun.Root;
        if (ZALMERIOBaseEngine.instance == null) PlayerLoopHost.LoadScene("Welcome");
        // The engine sets the resource host's path once the settings are read.
        Assert.True(GameRun.Until(() => ZALMERIOBaseEngine.RES_PATH.Length > 0, 300));
        if (!dataLoaded)
        {
            // The tables load as GameState does after login (DataManager.StartDataLoad).
            Action complete = DataManager.instance.LoadDataComplete, error = DataManager.instance.LoadDataError;
            bool done = false, err = false;
            DataManager.instance.LoadDataComplete = () => done = true;
            DataManager.instance.LoadDataError = () => err = true;
            DataManager.instance.Init();
            DataManager.instance.StartDataLoad("1.0");
            GameRun.Until(() => done || err, 900);
            Assert.True(done, "tables not loaded");
            DataManager.instance.LoadDataComplete = complete;
            DataManager.instance.LoadDataError = error;
            dataLoaded = true;
        }
        ProtocolManager.instance.Init(typeof(PlayerManager).Assembly); // as AccountState does on connect
        PlayerManager.instance.Init();
        RedPointManager.instance.Init();
        MythManager.instance.Init();
    }

    public void Dispose()
    {
        if (PlayerManager.instance.playerView != null) UnityEngine.Object.Destroy(PlayerManager.instance.playerView);
        PlayerManager.instance.Dispose();
        MythManager.instance.Dispose();
    }

    static void Receive(int code, object body)
    {
        ProtocolManager.instance.Receive(code, ProtocolCodec.EncodeBody(body));
    }

    static PlayerAllInfo Hero()
    {
        return new PlayerAllInfo { id = 7, gold = 100, bind_gold = 200, coin = 300, bind_coin = 400, donate = 50, dnf = 60, honor = 70 };
    }

    [Fact]
    public void HeroMoneyByKindFollowsTheServersChanges()
    {
        Receive(CommandCode.PLAYER_RESPONSE_PLAYER_INFO_RESP, new PlayerResponsePlayerInfoResp { info = Hero() });
        PlayerManager pm = PlayerManager.instance;
        Assert.Equal(new[] { 100, 200, 300, 400, 50, 60, 70, 0 },
            new[] { "gold", "bind_gold", "coin", "bind_coin", "donate", "dnf", "honor", "no_such_money" }.Select(k => pm.GetPlayerMoney(k)));
        Receive(CommandCode.PLAYER_CHANGE_ATTRIBUTE_FOR_INT64_RESP, new PlayerChangeAttributeForInt64Resp { obj_id = 7, change_list = new[] {
            new PlayerChangeInt64 { index = (byte)PlayerProperty.IntPropertyUpdateType.gold, data = 30 },
            new PlayerChangeInt64 { index = (byte)PlayerProperty.IntPropertyUpdateType.bind_coin, data = 5 } } });
        Assert.Equal(30, pm.GetPlayerMoney("gold"));
        Assert.Equal(5, pm.GetPlayerMoney("bind_coin"));
        Assert.Equal(200, pm.GetPlayerMoney("bind_gold"));
        // Another record's change is not the hero's.
        Receive(CommandCode.PLAYER_CHANGE_ATTRIBUTE_FOR_INT64_RESP, new PlayerChangeAttributeForInt64Resp { obj_id = 8, change_list = new[] { new PlayerChangeInt64 { index = (byte)PlayerProperty.IntPropertyUpdateType.gold, data = 999 } } });
        Assert.Equal(30, pm.GetPlayerMoney("gold"));
    }

    [Fact]
    public void OpenedFunctionsComeFromThePanelMessage()
    {
        PlayerManager pm = PlayerManager.instance;
        List<object> opened = new List<object>();
        int lists = 0;
        EventListener onOpen = a => opened.Add(a[0]), onList = a => lists++;
        EventManager.instance.AddEventListener(pm, "TOWN_PANLE_FUN_OPEN", onOpen);
        EventManager.instance.AddEventListener(pm, "PLAYER_GET_OWN_FUNC_LIST", onList);
        try
        {
            Assert.False(pm.CheckOwnFunction(30));
            Receive(CommandCode.PANEL_OPEN_RESP, new PanelOpenResp { panel_ids = new[] { new PanelId { id = 30, status = 1 }, new PanelId { id = 7, status = 1 } } });
            Assert.True(pm.CheckOwnFunction(30));
            Assert.True(pm.isOpenUI(7));
            Assert.False(pm.isOpenUI(24));
            // Events reach their listeners in the next frame.
            Assert.True(GameRun.Until(() => lists == 1, 20));
            Assert.Empty(opened);
            // A function opened later is announced; a known one only takes the new state.
            Receive(CommandCode.PANEL_OPEN_RESP, new PanelOpenResp { panel_ids = new[] { new PanelId { id = 24, status = 1, effect = 1 }, new PanelId { id = 7, status = 2 } } });
            Assert.True(pm.CheckOwnFunction(24));
            Assert.True(GameRun.Until(() => lists == 2, 20));
            Assert.Equal(24, Assert.IsType<PanelId>(Assert.Single(opened)).id);
            Assert.Equal(2, pm.OwnPanelList.Find(e => e.id == 7).status);
            Assert.Equal(3, pm.OwnPanelList.Count);
        }
        finally
        {
            EventManager.instance.RemoveEventListener(pm, "TOWN_PANLE_FUN_OPEN", onOpen);
            EventManager.instance.RemoveEventListener(pm, "PLAYER_GET_OWN_FUNC_LIST", onList);
        }
    }

    class Hearer { public int heard; public void OnHeard(object[] args) { heard++; } }

    // The delegate made here is referenced by nothing once this returns, as at a caller's
    // AddListener(this, "x", OnX, true).
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void ListenWeakly(object context, Hearer hearer)
    {
        Assert.True(EventManager.instance.AddEventListener(context, "WEAK_TEST", (EventListener)hearer.OnHeard, true));
    }

    [Fact]
    public void WeakListenerHearsWhileItsObjectLives()
    {
        object context = new object();
        Hearer hearer = new Hearer();
        ListenWeakly(context, hearer);
        GC.Collect();
        GC.WaitForPendingFinalizers();
        EventManager.instance.DispatchEvent(context, "WEAK_TEST");
        Assert.True(GameRun.Until(() => hearer.heard == 1, 20));
        Assert.True(EventManager.instance.RemoveEventListener(context, "WEAK_TEST", (EventListener)hearer.OnHeard));
        GC.KeepAlive(hearer);
    }

    static ButtonHint Hint(List<GameObject> made)
    {
        GameObject go = new GameObject("hint");
        made.Add(go);
        return go.AddComponent<ButtonHint>();
    }

    [Fact]
    public void RedPointOfAChildShowsOnItsParentsUntilCleared()
    {
        List<GameObject> made = new List<GameObject>();
        RedPointManager rp = RedPointManager.instance;
        ButtonHint root = Hint(made), func = Hint(made), panel = Hint(made), tab = Hint(made);
        rp.bindView(RedPointConstant.ROOT, root);
        int myth = (int)RedPointEventData.FuncType.FET_MYTH_SHOP;
        rp.registerFuncNode(new FuncCfg { openIndex = myth }, func);
        Assert.False(func.gameObject.activeSelf);
        // The mystic shop's info raises its function button (MythManager), and so the root.
        Receive(CommandCode.MYSTERIOUS_SHOP_INFO_RESP, new MysteriousShopInfoResp { refresh_cost_type = "gold", refresh_cost_value = 10, next_cd = 60 });
        Assert.True(func.gameObject.activeSelf);
        Assert.True(root.gameObject.activeSelf);
        rp.updateFuncUnitNode(myth, 0);
        Assert.False(func.gameObject.activeSelf);
        Assert.False(root.gameObject.activeSelf);
        // A panel's tab under a function button: its count shows the button and the root.
        rp.registerFuncNode(new FuncCfg { openIndex = 30 }, panel);
        rp.registerRedPoint("test_tab", tab, RedPointConstant.FunctionUnit + 30);
        rp.updateRedPoint("test_tab", 2);
        Assert.True(tab.gameObject.activeSelf && panel.gameObject.activeSelf && root.gameObject.activeSelf);
        rp.updateRedPoint("test_tab", 0);
        Assert.False(tab.gameObject.activeSelf || panel.gameObject.activeSelf || root.gameObject.activeSelf);
        made.ForEach(UnityEngine.Object.Destroy);
    }

    [Fact]
    public void RechargeOrderLeavesTheHeroUnpaid()
    {
        // The settings' platform SDK (the stand-in SDK) answers the order unpaid, and the gold
        // stays the same.
        Receive(CommandCode.PLAYER_RESPONSE_PLAYER_INFO_RESP, new PlayerResponsePlayerInfoResp { info = Hero() });
        List<object> answers = new List<object>();
        EventListener onPay = a => answers.Add(a[0]);
        Facade.Instance.RegisterProxy(new RechargeProxy());
        SDKManager.instance.Init();
        EventManager.instance.AddEventListener(EventManager.instance, SDKManager.PAY_SDK_COMPLETE, onPay);
        try
        {
            Receive(13005, new ResponseRechargeOrderResp { recharge_order = new RechargeOrderInfo { recharge_type = 1, amount = 600, status = 1 } });
            GameRun.Until(() => answers.Count > 0, 20);
            Assert.NotEmpty(answers);
            Assert.All(answers, a => Assert.Equal(SDK.PAY_UNPAID, a));
            Assert.Equal(100, PlayerManager.instance.GetPlayerMoney("gold"));
        }
        finally
        {
            EventManager.instance.RemoveEventListener(EventManager.instance, SDKManager.PAY_SDK_COMPLETE, onPay);
            SDKManager.instance.Dispose();
            Facade.Instance.RemoveProxy(RechargeProxy.NAME);
        }
    }

    [Fact]
    public void AFailedTableLoadStillLetsTheManagersBeCleared()
    {
        // The tables' bundle missing on the resource host: the load fails (GameState's error
        // panel), whose OK goes back to the login, which clears the managers as PreGameState does.
        VersionVO tbl = VersionManager.instance.GetVersionConfig("TBL");
        string url = tbl.url;
        Action complete = DataManager.instance.LoadDataComplete, error = DataManager.instance.LoadDataError;
        bool done = false, err = false;
        DataManager.instance.LoadDataComplete = () => done = true;
        DataManager.instance.LoadDataError = () => err = true;
        try
        {
            tbl.url = url.Replace("TBL.zip", "NoSuchTBL.zip");
            DataManager.instance.UpdateAsset();
            Assert.True(GameRun.Until(() => err, 60));
            Manager.Dispose(new List<ManagerDispose> { SDKManager.instance, ConfigManager.instance });
        }
        finally
        {
            // The tables again, for the tests after this one.
            tbl.url = url;
            DataManager.instance.Init();
            DataManager.instance.UpdateAsset();
            GameRun.Until(() => done, 900);
            DataManager.instance.LoadDataComplete = complete;
            DataManager.instance.LoadDataError = error;
        }
        Assert.True(done, "tables not loaded again");
    }

    [Fact]
    public void ACachedEntryOlderByAMultiDigitPartIsMarkedForUpdate()
    {
        // A bundle's own list against its cached copy (AddAssetsVersionConfig): versions compare
        // part by part, so the cached 1.2.10 is older than the server's 1.3.0; an equal one is kept.
        VersionVO tbl = VersionManager.instance.GetVersionConfig("TBL");
        string url = tbl.url;
        bool cached = tbl.existCacheVersion;
        try
        {
            tbl.url = "VersionTest.txt";
            tbl.existCacheVersion = true;
            VersionManager.instance.Write(tbl.url, "<root><version>1.2.10</version><item id=\"a\" version=\"1.2.10\"/><item id=\"b\" version=\"1.2.10\"/></root>");
            VersionManager.instance.AddAssetsVersionConfig("TBL", "<root><version>1.3.0</version><item id=\"a\" version=\"1.3.0\"/><item id=\"b\" version=\"1.2.10\"/></root>");
            Assert.True(VersionManager.instance.GetAssetsVersionConfig("TBL", "a").shouldUpdate);
            Assert.False(VersionManager.instance.GetAssetsVersionConfig("TBL", "b").shouldUpdate);
        }
        finally
        {
            System.IO.File.Delete(ZALMERIOBaseEngine.CACHE_ASSETS_PATH + "VersionTest.txt");
            tbl.url = url;
            tbl.existCacheVersion = cached;
        }
    }

    [Fact]
    public void TextAndTipRowsOfTheArenaAndTheBagShowTheirText()
    {
        // The text table as the version step loads it (InitializeModule), the tips table as the
        // managers' init registers it; a tip's text is read as TipsMediator reads it.
        OTManager.instance.AddOT((Resources.Load("ot") as TextAsset).text);
        TipsManager.instance.Init();
        try
        {
            // The arena's reward band (ArenaRewardUnit) and an item gained (ItemManager, tip 100).
            Assert.Equal("Rank 4 - 10", OTManager.instance.GetOT("ARENA_REWARD_TITLE", "4", "10"));
            Assert.NotNull(TipsManager.instance.GetData(100));
            Assert.Equal("获得Potion x2", OTManager.instance.GetOT(TipsManager.GetTipsStrID(100), "Potion", "2"));
        }
        finally
        {
            TipsManager.instance.Dispose();
        }
    }
}
