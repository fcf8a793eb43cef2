// Framework: a module's command, proxy and mediator (PureMVC routing), ModuleManager, the state
// machine with the game's states, and UIManager opening panels through Pool.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PrireLin;
using PrireLin.Managers;
using PrireLin.Managers.Helper;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
	const string HistoryTop = "UI/Prefab/Arena/HistoryTopPanel";

	static bool tablesLoaded;

	// The config tables, a scene with a UI layer (the Login scene, as ModuleManager goes to it) and
	// a map the player is on: what the feature modules and ShowUIPanel find in town.
	static void Town()
	{
		GameRun.Boot();
		if (!tablesLoaded)
		{
			// As GameState does before the managers' init: the config tables from the resource host.
			ZALMERIOBaseEngine.HOST = ConfigManager.instance.GetResURL();
			DataManager.instance.LoadDataComplete = () => tablesLoaded = true;
			DataManager.instance.StartDataLoad("1.0");
			Assert.True(GameRun.Until(() => tablesLoaded, 300));
		}
		if (Scene.Instance == null)
		{
			ModuleManager.instance.GotoModule<LoginModule>();
			Assert.True(GameRun.Until(() => Scene.Instance != null, 200));
		}
		if (MapSceneManager.instance.getCurMapInfo() == null)
		{
			Config.SceneTbl maps = ScriptableObject.CreateInstance<Config.SceneTbl>();
			maps.data = new List<Config.SceneTemplate> { new Config.SceneTemplate { sceneId = 1001001, sceneType = 1 } };
			typeof(MapSceneManager).GetField("mapInfotpl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(MapSceneManager.instance, maps);
			MapSceneManager.curMapID = 1001001;
		}
	}

	[Fact]
	public void ModuleStartRoutesNoteToCommandProxyAndMediator()
	{
		Town();
		GameRun.StartServer("{ \"port\": 7411, \"replies\": { \"19104\": [ { \"code\": 19104, \"body\": { \"last_max_rank\": 120, \"this_max_rank\": 85, \"reward\": 500 } } ] } }");
		ProtocolManager.instance.Init(typeof(ArenaModule).Assembly);
		SocketManager.instance.Init();
		SocketManager.instance.Connect("127.0.0.1", 7411);
		Assert.True(GameRun.Until(() => SocketManager.instance.IsConnected, 300));
		try
		{
			// ArenaModule starts with the other feature modules, as after login.
			ModuleManager.instance.RemoveAllAdditionalModule();
			ModuleManager.instance.InitAdditionalModule();
			// note -> ArenaCommand -> ArenaProxy's request -> server's answer -> proxy -> ArenaMediator
			Facade.Instance.SendNotification(ArenaCommand.NAME, null, ArenaNotes.GET_HISTORY_TOP_AWARD);
			Assert.True(GameRun.Until(() => UIManager.instance.isPanelShow(HistoryTop), 300));
			HistoryTopView view = (HistoryTopView)UIManager.instance.getPanel(HistoryTop);
			Assert.Equal(new[] { "120", "85", "500", "35" }, new[] { view.TxtTopRank.text, view.TxtCurRank.text, view.TxtAwardCount.text, view.RankUpCount.text });
			UIManager.instance.CloseUIPanel(HistoryTop);
		}
		finally
		{
			ModuleManager.instance.RemoveAllAdditionalModule();
			SocketManager.instance.Close();
		}
	}

	[Fact]
	public void StateMachineRunsTheGameStatesEventsInOrder()
	{
		GameRun.Boot();
		StateMachine machine = new StateMachine();
		machine.Attach(ZALMERIOBaseEngine.instance);
		machine.Register<GameState>();
		machine.Register<SdkState>();
		machine.Register<LoopState>();
		machine.Init<SceneState>();
		Assert.Null(machine.currentState);
		// An event goes to the current state only; GameState answers SwitchAccount with SdkState.
		machine.Init<LoopState>();
		machine.Event(GameState.SwitchAccount);
		Assert.True(machine.IsCurrentState<LoopState>());
		machine.Init<GameState>();
		machine.Event(GameState.SwitchAccount);
		Assert.True(machine.IsCurrentState<SdkState>());
		machine.Init<GameState>();
		machine.DelayEvent(0.5f, GameState.SwitchAccount);
		GameRun.Until(() => false, 10);
		Assert.True(machine.IsCurrentState<GameState>());
		Assert.True(GameRun.Until(() => machine.IsCurrentState<SdkState>(), 20));
		machine.Init<LoopState>();
	}

	[Fact]
	public void GotoModuleLoadsItsSceneStartsItThenCallsBack()
	{
		GameRun.Boot();
		if (Application.loadedLevelName == "Login") PlayerLoopHost.LoadScene("AccountLogin");
		bool started = false;
		float progress = -1;
		ModuleManager.instance.GotoModule<LoginModule>(null, () => started = Facade.Instance.RetrieveMediator(LoginMediator.NAME) != null, op => progress = op.progress);
		Assert.False(started);
		Assert.True(GameRun.Until(() => started, 100));
		Assert.Equal("Login", Application.loadedLevelName);
		Assert.IsType<LoginScene>(Scene.Instance);
		Assert.Equal(1f, progress);
		// Going on disposes the module: its mediator is removed.
		ModuleManager.instance.GotoModule(typeof(InitializeModule), false);
		Assert.Null(Facade.Instance.RetrieveMediator(LoginMediator.NAME));
	}

	[Fact]
	public void AdditionalModulesAreEveryFeatureModuleStartedOnce()
	{
		Town();
		ModuleManager modules = ModuleManager.instance;
		modules.RemoveAllAdditionalModule();
		modules.InitAdditionalModule();
		modules.InitAdditionalModule();
		Type[] goneTo = { typeof(AccountLoginModule), typeof(LoginModule), typeof(TownModule), typeof(InitializeModule), typeof(RestartModule), typeof(ReConnectModule) };
		IEnumerable<string> features = typeof(BaseModule).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(BaseModule)) && !t.IsAbstract && !goneTo.Contains(t)).Select(t => t.Name).OrderBy(n => n);
		List<BaseModule> started = (List<BaseModule>)typeof(ModuleManager).GetField("_additionalModules", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(modules);
		Assert.Equal(features, started.Select(m => m.GetType().Name).OrderBy(n => n));
		Assert.NotNull(Facade.Instance.RetrieveProxy(MedalProxy.NAME));
		Assert.NotNull(Facade.Instance.RetrieveMediator(ArenaMediator.NAME));
		modules.RemoveAllAdditionalModule();
		Assert.Null(Facade.Instance.RetrieveProxy(MedalProxy.NAME));
		Assert.Null(Facade.Instance.RetrieveMediator(ArenaMediator.NAME));
	}

	[Fact]
	public void ShowUIPanelOpensItFromPoolAndItsButtonParksIt()
	{
		Town();
		bool closed = false;
		GameObject go = UIManager.instance.ShowUIPanel(HistoryTop, true, "", 0, new CloseParam { callback = o => closed = true });
		HistoryTopView view = go.GetComponent<HistoryTopView>();
		Assert.True(go.activeInHierarchy);
		Assert.Same(Scene.Instance.uiLayer, go.transform.parent);
		Assert.Same(view, UIManager.instance.getPanel(HistoryTop));
		Assert.Equal(HistoryTop, view.mKeyName);
		Assert.NotNull(view.TxtTopRank);
		GameRun.Until(() => false, 2);
		Assert.True(NGUIHost.Click(view.btnClose.gameObject));
		Assert.False(go.activeSelf);
		Assert.False(UIManager.instance.isPanelShow(HistoryTop));
		Assert.True(closed);
		// Opened again, the parked instance comes back.
		Assert.Same(go, UIManager.instance.ShowUIPanel(HistoryTop));
		UIManager.instance.CloseUIPanel(HistoryTop);
	}

	[Fact]
	public void PanelsInitOnEachShowingBeforeTheirFunctionString()
	{
		// The gifts' script (the first top-up gift ready to claim) with the mall's day discount list of the trade script.
		var script = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, "tests/data/gifts.json")));
		script["replies"]["46000"] = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, "tests/data/trade.json")))["replies"]["46000"];
		GameRun.ToTownPastGuide(script.ToString());
		// The mall opened on its day discount tab (h1) lists the goods at once, both times.
		string item = "Map/uiLayer/ShopPanel/pageScrollView/parent/itemTemplate(Clone)";
		for (int i = 0; i < 2; i++)
		{
			GameRun.Click("Map/birthPos/playerInfoMenuGroup/btnMall1");
			Assert.True(GameRun.Until(() => GameRun.Label(item + "#2/itemName") == "sword"));
			UIManager.instance.CloseUIPanel("UI/Prefab/Mall/ShopPanel");
		}
		// The first top-up gift claimed, then opened again: the top-up button instead of the claim.
		string gift = "Map/birthPos/TopRight1/grid/functionTemplate(Clone)#8/btnFunction", panel = "Map/uiLayer/FirstRechargePanel/";
		GameRun.Click(gift);
		GameRun.Click(panel + "getAward");
		Assert.True(GameRun.Until(() => GiftManager.instance.GetGiftState(10001) == GiftManager.GiftState.HAS_GET));
		GameRun.Click(gift);
		Assert.True(GameRun.Until(() => GameRun.Shown(panel + "recharge") != null));
		Assert.Null(GameRun.Shown(panel + "getAward"));
		UIManager.instance.CloseUIPanel("UI/Prefab/LastActivity/LastActivityComPanel");
		UIManager.instance.CloseUIPanel("UI/Prefab/Gift/FirstRechargePanel");
	}
}
