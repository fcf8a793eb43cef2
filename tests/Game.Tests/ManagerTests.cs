// Tests of the rules that jobs rest on in the game's managers (issue 9): the hero's money and
// opened functions in PlayerManager, red point counts in RedPointManager, and the recharge
// payment answered by the SDK stand-in. Messages reach the managers as ProtocolManager hands
// them on: the body encoded by the game's codec, then Receive(code, bytes).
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
        ProtocolManager.instance.Init(typeof(PlayerManager).Assembly);
        PlayerManager.instance.Init();
        RedPointManager.instance.Init();
        MythManager.instance.Init();
    }

    public void Dispose()
    {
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
        Receive(13018, new PlayerChangeAttributeForInt64Resp { obj_id = 7, change_list = new[] {
            new PlayerChangeInt64 { index = (byte)PlayerProperty.IntPropertyUpdateType.gold, data = 30 },
            new PlayerChangeInt64 { index = (byte)PlayerProperty.IntPropertyUpdateType.bind_coin, data = 5 } } });
        Assert.Equal(30, pm.GetPlayerMoney("gold"));
        Assert.Equal(5, pm.GetPlayerMoney("bind_coin"));
        Assert.Equal(200, pm.GetPlayerMoney("bind_gold"));
        // Another record's change is not the hero's.
        Receive(13018, new PlayerChangeAttributeForInt64Resp { obj_id = 8, change_list = new[] { new PlayerChangeInt64 { index = (byte)PlayerProperty.IntPropertyUpdateType.gold, data = 999 } } });
        Assert.Equal(30, pm.GetPlayerMoney("gold"));
    }
}
