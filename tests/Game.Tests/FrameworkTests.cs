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

	// The engine as the first scene starts it; its own start flow is parked in LoopState, as these
	// tests drive the parts themselves.
	static void Engine()
	{
		_ = GameRun.Root;
		if (ZALMERIOBaseEngine.instance != null) return;
		PlayerLoopHost.LoadScene("Welcome");
		Assert.True(GameRun.Until(() => StateMachine.Instance.currentState != null, 100));
		StateMachine.Instance.Init<LoopState>();
	}

	// A scene with a UI layer (the Login scene, as ModuleManager goes to it) and a map the player
	// is on, with no function closed: what ShowUIPanel needs in town.
	static void Town()
	{
		Engine();
		if (Scene.Instance == null)
		{
			ModuleManager.instance.GotoModule<LoginModule>();
			Assert.True(GameRun.Until(() => Scene.Instance != null, 200));
		}
		Config.SceneTbl maps = ScriptableObject.CreateInstance<Config.SceneTbl>();
		maps.data = new List<Config.SceneTemplate> { new Config.SceneTemplate { sceneId = 1001001, sceneType = 1 } };
		typeof(MapSceneManager).GetField("mapInfotpl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(MapSceneManager.instance, maps);
		MapSceneManager.curMapID = 1001001;
		UIManager.instance.IsEntable = true;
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
			ModuleManager.instance.GotoModule<ArenaModule>();
			Assert.NotNull(Facade.Instance.RetrieveProxy(ArenaProxy.NAME));
			Assert.NotNull(Facade.Instance.RetrieveMediator(ArenaMediator.NAME));
			// note -> ArenaCommand -> ArenaProxy's request -> server's answer -> proxy -> ArenaMediator
			Facade.Instance.SendNotification(ArenaCommand.NAME, null, ArenaNotes.GET_HISTORY_TOP_AWARD);
			Assert.True(GameRun.Until(() => UIManager.instance.isPanelShow(HistoryTop), 300));
			HistoryTopView view = (HistoryTopView)UIManager.instance.getPanel(HistoryTop);
			Assert.Equal(new[] { "120", "85", "500", "35" }, new[] { view.TxtTopRank.text, view.TxtCurRank.text, view.TxtAwardCount.text, view.RankUpCount.text });
			UIManager.instance.CloseUIPanel(HistoryTop);
		}
		finally
		{
			ModuleManager.instance.GotoModule(typeof(InitializeModule), false);
			SocketManager.instance.Close();
		}
		// Leaving the module removes what it registered.
		Assert.Null(Facade.Instance.RetrieveProxy(ArenaProxy.NAME));
		Assert.Null(Facade.Instance.RetrieveMediator(ArenaMediator.NAME));
	}
}
