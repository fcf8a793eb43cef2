// Play (tasks, daily activity, dungeons, arena, camp war, newbie guide) through the game's own
// classes against the Server stand-in with tests/data/play.json: each job from the town's main UI.
using NetProtocol;
using PrireLin.GUI;
using PrireLin.Managers;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class PlayTests
{
	const string Script = "tests/data/play.json";
	const string Shortcut = "Map/birthPos/playerInfoMenuGroup/taskShortcutInfo/";

	static GameObject Panel(string path)
	{
		Panel p = ManagerTemplate<UIManager>.instance.getPanel(path);
		return p == null || !p.gameObject.activeInHierarchy ? null : p.gameObject;
	}

	static GameObject In(string panel, string child)
	{
		GameObject root = Panel(panel);
		Transform t = root == null ? null : root.transform.Find(child);
		return t == null || !t.gameObject.activeInHierarchy ? null : t.gameObject;
	}

	static string Label(string panel, string child)
	{
		GameObject go = In(panel, child);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	static void Press(string panel, string child)
	{
		Assert.True(GameRun.Until(() => In(panel, child) != null), "not shown: " + panel + "/" + child);
		Assert.True(NGUIHost.Click(In(panel, child)), "not clickable: " + child);
		PlayerLoopHost.Frame();
	}


	/// The town as the README's start reaches it (the new role's welcome closed by GameRun.ToTown).
	static void InTown()
	{
		GameRun.ToTown(Script);
		GameRun.Capture();
	}

	/// The guidance still waiting to walk to the script's task NPC is dropped before leaving the town.
	static void LeaveTown()
	{
		ManagerTemplate<TaskManager>.instance.ActiveTaskID = 0;
		GameRun.Until(() => false, 10);
		ManagerTemplate<TaskManager>.instance.RemoveTaskDelay();
	}

	static TaskInfo Task(long id)
	{
		return ManagerTemplate<TaskManager>.instance.TaskList.Find(e => e.id == id);
	}

	static string Text(string path)
	{
		GameObject go = GameRun.Shown(path);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	/// Whether one of the floating tips (each its own Tip object on the UI layer) shows the text.
	static bool Tipped(string text)
	{
		foreach (Transform t in PlayerLoopHost.Find("Map/uiLayer").transform)
			if (t.name == "Tip" && t.gameObject.activeInHierarchy && t.Find("txtTips") != null && t.Find("txtTips").GetComponent<UILabel>().text == text) return true;
		return false;
	}

	[Fact]
	public void TasksFillTheShortcutThenAcceptTalkRewardAndTheDailyExtras()
	{
		InTown();
		const string dialog = "UI/Prefab/Task/TaskDialogPanel", talk = "UI/Prefab/Task/TaskTalkPanel", daily = "UI/Prefab/Task/DailyTaskPanel";
		TaskManager tasks = ManagerTemplate<TaskManager>.instance;

		// The task list (42000) fills the shortcut's main row from the Taskcfg rows.
		Assert.True(GameRun.Until(() => Text(Shortcut + "txtTaskInfo") == "Visit the smith"));

		// The NPC's quest button (NpcPanel.PushBT) opens the dialog; its button accepts the task.
		Facade.Instance.SendNotification("SHOW_TASK_DIALOG", Task(1));
		Assert.True(GameRun.Until(() => Label(dialog, "txtTaskTitle") == "Visit the smith"));
		Press(dialog, "btn");
		Assert.True(GameRun.Until(() => Task(1).status == 1 && Panel(dialog) == null));

		// A talk task in progress opens the talk panel: two lines, then the talk is finished.
		Facade.Instance.SendNotification("SHOW_TASK_DIALOG", Task(1));
		Assert.True(GameRun.Until(() => Label(talk, "content") == "Welcome, traveller."));
		Press(talk, "btn");
		Assert.Equal("完  成[-]", Label(talk, "btn/label"));
		Press(talk, "btn");
		Assert.True(GameRun.Until(() => Task(1).status == 2));
		Assert.True(GameRun.Until(() => Text(Shortcut + "txtDetailTaskInfo") != null && Text(Shortcut + "txtDetailTaskInfo").Contains("(已完成)")));

		// A finished task's dialog takes its reward; the reply's list drops the bounty.
		Facade.Instance.SendNotification("SHOW_TASK_DIALOG", Task(2));
		Assert.True(GameRun.Until(() => Label(dialog, "txtTaskTitle") == "Bounty: wolves"));
		Press(dialog, "btn");
		Assert.True(GameRun.Until(() => Task(2) == null));

		// The daily task panel: buy an extra round, finish all at once; a VIP tier above the role's
		// shows the VIP dialog and sends nothing.
		Facade.Instance.SendNotification("SHOW_DAILY_TASK_PANEL");
		Assert.True(GameRun.Until(() => Label(daily, "buyTimes") == "[b][00ff12]可购买次数:[ff0000]1[-]环[-]"));
		Press(daily, "AddTimes");
		Assert.True(GameRun.Until(() => Label(daily, "buyTimes") == "[b][00ff12]可购买次数:[ff0000]0[-]环[-]"));
		Press(daily, "btnAward1");
		Assert.True(GameRun.Until(() => tasks.DailyTaskCounts == 0));
		// Requests but the heartbeat, which goes out on its own every 100 frames, the speed-up
		// report (13110), which TimeManager sends on its own when frames outrun the server's clock,
		// and the hero's move sync (12002), which a walk begun earlier in the town sends on its own.
		System.Func<int> requests = () => System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv (?!10006 |13110 |12002 )").Count;
		int sent = requests();
		Press(daily, "btnAward2");
		Assert.True(GameRun.Until(() => Label("UI/Prefab/VIP/VipPriDialog", "tips1") == "[b][fff600]vip等级不足，无法一键完成"));
		Assert.Equal(sent, requests());
		Press("UI/Prefab/VIP/VipPriDialog", "closeButton");
		Facade.Instance.SendNotification("SHOW_DAILY_TASK_PANEL");
		LeaveTown();

		string printed = GameRun.Printed();
		Assert.Contains("recv 42001 TaskAcessReq {\"task_id\":1}", printed);
		Assert.Contains("recv 42010 TaskTalkReq {\"id\":30001,\"index\":1,\"type\":1}", printed);
		Assert.Contains("recv 42002 TaskRewardReq {\"task_id\":2,\"draw_type\":0}", printed);
		Assert.Contains("recv 42005 TaskVipBuyDayCountReq {\"count\":1}", printed);
		Assert.Contains("recv 42006 TaskVipFinishAllTaskReq {\"mulriple\":1}", printed);
	}

	[Fact]
	public void TaskTransferTakesTheHeroToATargetOnAnotherMap()
	{
		InTown();
		const string dialog = "UI/Prefab/Task/TaskDialogPanel";

		// A task in progress whose target lies on another map (its Taskcfg row allows a transfer):
		// its dialog's continue asks the server to transfer the hero there (42007).
		Facade.Instance.SendNotification("SHOW_TASK_DIALOG", Task(3));
		Assert.True(GameRun.Until(() => Label(dialog, "txtTaskTitle") == "Scout the pass"));
		Press(dialog, "btn");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 42007 TaskTargetTransferReq {\"task_id\":3}") && Panel(dialog) == null));
		LeaveTown();
	}

	[Fact]
	public void ArenaShowsRivalsThenChallengeBuyAChanceAndTakeTheRewards()
	{
		InTown();
		const string arena = "UI/Prefab/Arena/ArenaPanel", reward = "UI/Prefab/Arena/ArenaRewardPanel", top = "UI/Prefab/Arena/HistoryTopPanel";

		// The arena's function button opens the panel; the arena info (19100) and the rivals' records fill it.
		ManagerTemplate<UIManager>.instance.ShowUIPanel(arena);
		Assert.True(GameRun.Until(() => Label(arena, "pageRank/txtMyRank") == "[00ffff]8"));
		Assert.True(GameRun.Until(() => Label(arena, "pageRank/rival1/txtPlayerName") == "Borin" && Label(arena, "pageRank/rival2/txtPlayerName") == "Cedra"));

		// Challenge the first rival: the fight's result (19000, won) shows the win page, whose reward
		// button asks for the history top reward (19104).
		Press(arena, "pageRank/rival1/btnChallenge");
		// The fight view's fighters wake whole (their header, wing and effect layers) and show the rival.
		Assert.True(GameRun.Until(() => Label(arena, "pagePVP/turnBaseCon/TargetPlayerView/playerName") == "Borin"));
		Assert.DoesNotContain("NullReferenceException", GameRun.Printed());
		Assert.True(GameRun.Until(() => In(arena, "pagePVP/SubPageWin") != null, 3000));
		Press(arena, "pagePVP/btnGetWinReward");
		Assert.True(GameRun.Until(() => Label(top, "TxtAwardCount") == "300"));
		Press(top, "BtnComfirm");

		// Buy a chance (VIP 1 may buy once), then a second try shows the VIP hint and sends nothing.
		Press(arena, "pageRank/btnAddChance");
		Press(arena, "pageRank/SubPageBuyChance/btnBuyChance");
		Assert.True(GameRun.Until(() => Label(arena, "pageRank/txtChance") == "[00ff00]2"));
		int sent = GameRun.Printed().Split("recv 19103").Length;
		Press(arena, "pageRank/btnAddChance");
		Assert.True(GameRun.Until(() => Panel("UI/Prefab/Common4/Panel/JumpVIPPanel") != null));
		Assert.Null(In(arena, "pageRank/SubPageBuyChance"));
		Assert.Equal(sent, GameRun.Printed().Split("recv 19103").Length);
		Press("UI/Prefab/Common4/Panel/JumpVIPPanel", "btnDeny");

		// The rank reward: rank 8 takes the first row's reward.
		Press(arena, "pageRank/btnCheckReward");
		Press(reward, "rewardlist/grid/slot0/btnTakeReward");
		Assert.True(GameRun.Until(() => ArenaManager.instance.ArenaInfo.rank_reward.get_time == 1700086400));
		Press(reward, "btnClose");
		ManagerTemplate<UIManager>.instance.CloseUIPanel(arena);
		LeaveTown();

		string printed = GameRun.Printed();
		Assert.Contains("recv 19000 ImageFightInitReq {\"type\":1,\"defenseid\":5}", printed);
		Assert.Contains("recv 19104 ", printed);
		Assert.Contains("recv 19103 ClashBuyCountReq {\"buy_count\":1}", printed);
		Assert.Contains("recv 19102 ", printed);
	}

	[Fact]
	public void ArenaChallengesTheSameRivalAgainAfterAFight()
	{
		InTown();
		const string arena = "UI/Prefab/Arena/ArenaPanel", top = "UI/Prefab/Arena/HistoryTopPanel";
		ManagerTemplate<UIManager>.instance.ShowUIPanel(arena);
		Assert.True(GameRun.Until(() => Label(arena, "pageRank/rival1/txtPlayerName") == "Borin"));

		// The first fight is won and left through the win page.
		Press(arena, "pageRank/rival1/btnChallenge");
		Assert.True(GameRun.Until(() => In(arena, "pagePVP/SubPageWin") != null, 3000));
		Press(arena, "pagePVP/btnGetWinReward");
		Press(top, "BtnComfirm");
		Press(arena, "pageRank/btnAddChance");
		Press(arena, "pageRank/SubPageBuyChance/btnBuyChance");
		Assert.True(GameRun.Until(() => Label(arena, "pageRank/txtChance") == "[00ff00]2"));

		// The same rival again: the fight page shows and a second challenge (19000) goes out.
		Press(arena, "pageRank/rival1/btnChallenge");
		Assert.True(GameRun.Until(() => GameRun.Printed().Split("recv 19000 ").Length == 3 && In(arena, "pagePVP") != null));
		Assert.True(GameRun.Until(() => In(arena, "pagePVP/SubPageWin") != null, 3000));
		Press(arena, "pagePVP/btnGetWinReward");
		Press(top, "BtnComfirm");
		ManagerTemplate<UIManager>.instance.CloseUIPanel(arena);
		LeaveTown();
	}

	[Fact]
	public void DungeonsEnterTheCurrentDungeon()
	{
		InTown();
		const string dungeons = "UI/Prefab/Dungeons/DungeonsPanel", scene = "UI/Prefab/Dungeons/DungeonScenePlane";

		// Its function button opens the panel with the hero's stamina; the current dungeon is the
		// first main-line one of the server's list (32004).
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#2/btnFunction");
		Assert.True(GameRun.Until(() => Label(dungeons, "tiLiLabel") == "10/100"));
		DungeonsView view = Panel(dungeons).GetComponent<DungeonsView>();
		Assert.Equal(20101, view.dungeonsSelectedID);

		// Too little stamina for the second dungeon (50): the start panel's enter button
		// (DungeonStartPanel.ClickEntDungeon) shows the stamina purchase instead and sends nothing.
		view.dungeonsSelectedID = 20102;
		view.OnEnterDungeons();
		Assert.True(GameRun.Until(() => Label(dungeons, "nBuyStaPrefab/BuySTAPanel/nCurTiLi") == "当前体力：（10/100）"));
		Assert.DoesNotContain("recv 32001", GameRun.Printed());

		// The current dungeon: the request (32001) and the second map entry (12003, then the map
		// entry's reply in the dungeon's scene with the dungeon's own reply) take the hero there with
		// the dungeon's bar.
		view.dungeonsSelectedID = 20101;
		view.OnEnterDungeons();
		Assert.True(GameRun.Until(() => Panel(scene) != null && MapSceneManager.curMapID == 20101001 && Panel(dungeons) == null));

		// The quit question's OK (32002) and the second map entry back (12003) take the hero to the town.
		// The plane binds its buttons in Start, the frame after it shows: a press before that is lost.
		DungeonScenePlane plane = Panel(scene).GetComponent<DungeonScenePlane>();
		Assert.True(GameRun.Until(() => plane.btnQuitOK.GetComponent<UIEventListener>() != null && plane.btnQuitOK.GetComponent<UIEventListener>().onClick != null));
		plane.QuitBt();
		GameRun.Click("Map/uiLayer/DungeonScenePlane/btnQuitOK");
		// The town's map entry (12001 after the 32002) is waited for: sent later, it would reach the next test's server.
		Assert.True(GameRun.Until(() => MapSceneManager.curMapID == 10101001 && Panel(scene) == null
			&& GameRun.Printed().IndexOf("recv 12001 ", GameRun.Printed().IndexOf("recv 32002 ") + 1) > 0));
		LeaveTown();

		Assert.Contains("recv 32001 DungeonEnterReq {\"dungeon_id\":20101,\"dungeon_layer\":0}", GameRun.Printed());
		Assert.Contains("recv 32002 ", GameRun.Printed());
	}

	[Fact]
	public void DungeonsFromTheTownButtonSweepEnterQuitByTheMapButtonTheBossHomeAndTheGoldenMine()
	{
		InTown();
		const string panel = "Map/uiLayer/DungeonsPanel/", plane = panel + "nNewChaptePlanePrefab/NewChaptePlane/", start = panel + "nStartPanel/DungeonStartPanel/";

		// The town's dungeon button opens the panel on the server's current chapter: a button per
		// dungeon of the chapter's rows, the first one cleared (32007), the next one open.
		GameRun.Click("Map/birthPos/subMenuGroup/btnMainDun");
		Assert.True(GameRun.Until(() => GameRun.Label(plane + "tempDungeonBT(Clone)#2/nameUI") == "wolf den"));
		Assert.Equal("2", GameRun.Label(panel + "nTempChpeateBtClonePrefab/ChaptersBT(Clone)/XingNumUI"));

		// The first dungeon's start panel sweeps it once (32015): the reply's awards fill the sweep's first row.
		GameRun.Click(plane + "tempDungeonBT(Clone)");
		Assert.Equal("old road", GameRun.Label(start + "nTempLate/PanelBG/txtTitle"));
		GameRun.Click(start + "nShaoDangMin");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "nShaoDangPlane/DungeonShaoDangPlane/nTempItem(Clone)/item1/commonItemSlot/txtItemName") == "potion"));

		// Its enter takes the hero there (32001); the dungeon map's quit button and the question's OK bring it back.
		GameRun.Click(plane + "tempDungeonBT(Clone)");
		GameRun.Click(start + "btnEnter");
		Assert.True(GameRun.Until(() => MapSceneManager.curMapID == 20101001 && GameRun.Shown("Map/uiLayer/DungeonScenePlane/btnQuitOK") != null));
		GameRun.Click("Map/birthPos/subMenuGroup/mapFuncCon/DungeonMapFunction#2/btnQuitMap");
		GameRun.Until(() => false, 5);
		GameRun.Click("Map/uiLayer/DungeonScenePlane/btnQuitOK");
		Assert.True(GameRun.Until(() => MapSceneManager.curMapID == 10101001 && GameRun.Shown("Map/uiLayer/DungeonScenePlane") == null));

		// The chapter's boss home entry (open all day by its ActiveSceneTime row) asks to go there
		// (32020); the reply's map change takes the hero to the boss map.
		GameRun.Click("Map/birthPos/subMenuGroup/btnMainDun");
		GameRun.Click(panel + "nExperBT3");
		Assert.Equal("[00ff00]00:00-24:00[-]", GameRun.Label(panel + "nBossHomePlane/DungeonBossPanel/nTime"));
		GameRun.Click(panel + "nBossHomePlane/DungeonBossPanel/btnEnter");
		Assert.True(GameRun.Until(() => MapSceneManager.curMapID == 20199001));

		// The boss home's HUD (DungeonScenePlane in its BOSSHOME mode) and the map's quit button (the
		// CfgSceneFunc row of scene type 7): the question's OK sends the boss map's quit (32021); the
		// reply's map change brings the hero back.
		Assert.True(GameRun.Until(() => GameRun.Shown("Map/uiLayer/DungeonScenePlane") != null));
		GameRun.Click("Map/birthPos/subMenuGroup/mapFuncCon/DungeonMapFunction#2/btnQuitMap");
		GameRun.Click("Map/uiLayer/DungeonScenePlane/btnQuitOK");
		Assert.True(GameRun.Until(() => MapSceneManager.curMapID == 10101001 && GameRun.Printed().Contains("recv 32021 QuitBossMapReq")));

		// The golden mine's double time (13326 state 1) asks whether to go; its OK sends the mine's enter
		// (12006), answered by the mine's times (13327) and a map change to the mine, whose info box shows them.
		Assert.True(GameRun.Until(() => GameRun.Shown("Map/uiLayer/TipsPanel/BtnOK") != null));
		PlayerLoopHost.Frames(2);
		GameRun.Click("Map/uiLayer/TipsPanel/BtnOK");
		const string mine = "Map/birthPos/playerInfoMenuGroup/goldenMineInfo/";
		Assert.True(GameRun.Until(() => MapSceneManager.curMapID == 5010001 && GameRun.Label(mine + "context") != null && GameRun.Label(mine + "context").Contains("2/3")));
		Assert.True(GameRun.Printed().Contains("recv 12006 GoldenMineEnterReq"));

		// The box's quit leaves the mine (32021); back in the town a friend's encounter invite (32058)
		// lists in the instant messages, whose answer sends the response (32059).
		GameRun.Click(mine + "btnQuitMap");
		Assert.True(GameRun.Until(() => MapSceneManager.curMapID == 10101001 && GameRun.Shown("Map/uiLayer/InstantMessageButton/btnOpenMsgPanel") != null));
		PlayerLoopHost.Frames(2);
		GameRun.Click("Map/uiLayer/InstantMessageButton/btnOpenMsgPanel");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/InstantMessagePanel/messageContainer/grid/template(Clone)/messagetxt") == "[00ff00]Borin[-]  邀您击杀[00ff00]wolf king(LV12)[-]"));
		GameRun.Click("Map/uiLayer/InstantMessagePanel/messageContainer/grid/template(Clone)/btnAccept");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 32059 DungeonAdventureResponseReq {\"adventure_id\":7,\"owner_id\":2001}") && GameRun.Shown("Map/uiLayer/InstantMessagePanel") == null));

		// The encounter's notice (32051, the script's answer) asks to intercept; its enter opens the
		// encounter list (FloorPanel's third tab, 32050: a row per encounter); a row's go enters it (32053)
		// and the encounter map's HUD quits back to the town (32002).
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/CampWarPanel/nLab") == "山中游玩，偶遇[00ff00]wolf[-],是否立即进行拦截？"));
		PlayerLoopHost.Frames(2);
		GameRun.Click("Map/uiLayer/CampWarPanel/enterWarPage/btnEnter");
		const string list = "Map/uiLayer/FloorPanel/nQiYuPlane/";
		Assert.True(GameRun.Until(() => GameRun.Label(list + "nItemz(Clone)#2/nHeroName") == "Cedra" && GameRun.Label(list + "joinRewardLable") == "6/10"));
		PlayerLoopHost.Frames(2);
		GameRun.Click(list + "nItemz(Clone)/nGo");
		Assert.True(GameRun.Until(() => MapSceneManager.curMapID == 20198001 && GameRun.Shown("Map/uiLayer/DungeonScenePlane/btnQuitOK") != null));
		// The HUD makes the encounter's info rows (EncounterScenceView: the finder of the 32057 info
		// kept at the map entry); a row without a link sends nothing, the invite link sends 32058.
		const string info = "Map/uiLayer/DungeonScenePlane/nInfoView/";
		Assert.True(GameRun.Until(() => GameRun.Label(info + "txtTimeBoCi1") == "[f9d5a1]发现者 : [-]Borin"));
		GameRun.Click(info + "txtTimeBoCi1");
		GameRun.Click(info + "txtTimeBoCi3");
		Assert.True(GameRun.Until(() => GameRun.Label(info + "txtContent") == "成功邀请好友一同奋战，请稍候" && GameRun.Printed().Contains("recv 32058 ")));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 32058 "));
		PlayerLoopHost.Frames(2);
		GameRun.Click("Map/uiLayer/DungeonScenePlane/btnQuitOK");
		// The town's map entry (12001 after the second 32002) is waited for: sent later, it would reach the next test's server.
		Assert.True(GameRun.Until(() => MapSceneManager.curMapID == 10101001
			&& GameRun.Printed().Split("recv 32002 ").Length == 3 && GameRun.Printed().Split("recv 32002 ")[2].Contains("recv 12001 ")));
		Assert.Contains("recv 32053 EnterAdventureReq {\"player_id\":2001,\"adven_id\":7}", GameRun.Printed());
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/FloorPanel");
		GameRun.Until(() => false, 10);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/DungeonsPanel");
		LeaveTown();

		string printed = GameRun.Printed();
		Assert.Contains("recv 32020 DungeonMainLineTransferBossReq {\"chapter\":1}", printed);
		Assert.Contains("recv 32015 DungeonMainLineOneKeyReq {\"dungeon\":20101,\"layer\":0,\"times\":1}", printed);
		Assert.Contains("recv 32001 DungeonEnterReq {\"dungeon_id\":20101,\"dungeon_layer\":0}", printed);
		Assert.Contains("recv 32002 ", printed);
	}

	[Fact]
	public void DailyActivityTakesTheDayRewardAndTheOnlineReward()
	{
		InTown();
		const string daily = "UI/Prefab/DailyActivity/DailyActivityPanel", panel = "Map/uiLayer/DailyActivityPanel/";
		const string login = panel + "viewCon/cloneTmplet(Clone)/NewLoginAwardsPart/gridView/", online = panel + "viewCon/cloneTmplet(Clone)#2/OnlineAwards_beat1/btnGetReward";

		// Its function button opens the daily welfare tab: a card per day the server lists (13108),
		// filled from the LoginRewardConfigTbl rows; only the finished day can be taken.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(login + "OneDayLoginObj(Clone)#2/DayNumLabel") == "2"));
		Assert.Equal("potion", GameRun.Label(login + "OneDayLoginObj(Clone)/commonItemSlot/txtItemName"));
		Assert.False(GameRun.Shown(login + "OneDayLoginObj(Clone)#2/btnTakeItem").GetComponent<UIButton>().isEnabled);
		GameRun.Click(login + "OneDayLoginObj(Clone)/btnTakeItem");
		Assert.True(GameRun.Until(() => GameRun.Label(login + "OneDayLoginObj(Clone)/DayNumLabel") == "2" && GameRun.Shown(login + "OneDayLoginObj(Clone)#2") == null));

		// The online reward tab takes the reward that is ready (13101); the new record turns the button off.
		GameRun.Click(panel + "btnGrid/btnTmplet(Clone)#2");
		Assert.True(GameRun.Until(() => GameRun.Shown(online) != null));
		PlayerLoopHost.Frames(2);
		GameRun.Click(online);
		Assert.True(GameRun.Until(() => !GameRun.Shown(online).GetComponent<UIButton>().isEnabled));
		ManagerTemplate<UIManager>.instance.CloseUIPanel(daily);

		// The cross-server battle: the chat's shortcut "kf" opens its panel; the start button shows
		// the battle fields (CrossServiceBattleConfigTbl), the one for the hero's level signs up
		// (11002); the reply's state 2 opens the prompt, whose enter button enters the battle (11003).
		const string cross = "Map/uiLayer/CrossServiceBattle/", field = cross + "nChooseBattleFieldObj/nItem(Clone)";
		GameRun.Click("Map/birthPos/chatpart/btnChat");
		GameRun.Type("Map/uiLayer/ChatPanel/InputMsg", "kf");
		PlayerLoopHost.Frames(2);
		GameRun.Click("Map/uiLayer/ChatPanel/BtnSend");
		GameRun.Click(cross + "nStartLineObj/nStartLineBt");
		Assert.True(GameRun.Until(() => GameRun.Label(field + "/nBattleNametxt") == "mine field"));
		Assert.False(GameRun.Shown(field + "#2/nStartLineBt").GetComponent<UIButton>().isEnabled);
		GameRun.Click(field + "/nStartLineBt");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/CampWarPanel/nLab") == "跨服战已经开启，是否进入"));
		PlayerLoopHost.Frames(2);
		GameRun.Click("Map/uiLayer/CampWarPanel/enterWarPage/btnEnter");
		Assert.True(GameRun.Until(() => Panel("UI/Prefab/CampWar/CampWarPanel") == null && GameRun.Printed().Contains("recv 11003 CrossFightEnterReq")));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/DailyActivity/CrossServiceBattle");
		LeaveTown();

		string printed = GameRun.Printed();
		Assert.Contains("recv 13109 PlayerLoginRewardReq {\"index\":1}", printed);
		Assert.Contains("recv 13101 OnlineRewardGetReq {\"id\":1}", printed);
		Assert.Contains("recv 11002 CrossFightRegisterReq {\"id\":1}", printed);
		Assert.Contains("recv 11003 CrossFightEnterReq", printed);
	}

	[Fact]
	public void DailyActivityWiFiTabClaimsTheUntakenReward()
	{
		InTown();
		const string panel = "Map/uiLayer/DailyActivityPanel/", wifi = panel + "viewCon/cloneTmplet(Clone)#6/WiFiAwards_beat1/btnGetReward";

		// The WiFi tab's button is on while the 13102 record is untaken (status 0); its press claims
		// the reward (13103) and the new record (status 1) turns it off.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)/btnFunction");
		GameRun.Click(panel + "btnGrid/btnTmplet(Clone)#6");
		Assert.True(GameRun.Until(() => GameRun.Shown(wifi) != null && GameRun.Shown(wifi).GetComponent<UIButton>().isEnabled));
		PlayerLoopHost.Frames(2);
		GameRun.Click(wifi);
		Assert.True(GameRun.Until(() => !GameRun.Shown(wifi).GetComponent<UIButton>().isEnabled));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/DailyActivity/DailyActivityPanel");
		LeaveTown();
		Assert.Contains("recv 13103 WifiRewardGetReq", GameRun.Printed());
	}

	[Fact]
	public void CampWarAppliesJoinsRobsTheFlagAndGoesToTheMonsterAttack()
	{
		InTown();
		const string camp = "UI/Prefab/CampWar/CampWarPanel", flag = "UI/Prefab/CampWar/CampWarFlagPanel", panel = "Map/uiLayer/CampWarPanel/";
		const string button = "Map/birthPos/TopRight2/grid/functionTemplate(Clone)#4/btnFunction";

		// The camp war button opens the host's siege page (function 23, as CampActView opens it): the
		// lords (18009) and, at stage 1 (18013), its BtnState joins the war (18002).
		GameRun.Click(button);
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/CampWarHonorPanel/PageRank/lord1") == "Borin"));
		GameRun.Click("Map/uiLayer/CampWarHonorPanel/PageRank/BtnState");

		// The camp battle's notice (18004, at level 40) opens the prompt; applying (18000) shows the
		// reply's tip and closes it, a second application is refused by the server (status 4).
		ManagerTemplate<UIManager>.instance.ShowUIPanel(camp, true, "1", 0, null, 100);
		PlayerLoopHost.Frames(2);
		GameRun.Click(panel + "npcRequestPage/btnApply");
		Assert.True(GameRun.Until(() => Tipped("Signed up for the camp war") && Panel(camp) == null));
		ManagerTemplate<UIManager>.instance.ShowUIPanel(camp, true, "1", 0, null, 100);
		PlayerLoopHost.Frames(2);
		GameRun.Click(panel + "npcRequestPage/btnApply");
		Assert.True(GameRun.Until(() => Tipped("Already signed up")));

		// Its enter button joins the war (18002).
		ManagerTemplate<UIManager>.instance.ShowUIPanel(camp, true, "1", 0, null, 100);
		PlayerLoopHost.Frames(2);
		GameRun.Click(panel + "enterWarPage/btnEnter");
		Assert.True(GameRun.Until(() => Panel(camp) == null));

		// The bosses' notice opens it for the monster attack, whose enter goes to the royal city (12510).
		ManagerTemplate<UIManager>.instance.ShowUIPanel(camp, true, "2", 0, null, 100);
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "nLab") != null && GameRun.Label(panel + "nLab").Contains("BOSS")));
		GameRun.Click(panel + "enterWarPage/btnEnter");

		// The flag panel robs the flag (18001); status 1 closes it.
		ManagerTemplate<UIManager>.instance.ShowUIPanel(flag);
		PlayerLoopHost.Frames(2);
		GameRun.Click("Map/uiLayer/CampWarFlagPanel/btnRobFlag");
		Assert.True(GameRun.Until(() => Panel(flag) == null));
		LeaveTown();

		string printed = GameRun.Printed();
		Assert.Equal(3, printed.Split("recv 18000 CampBattleInvoteFightReq").Length);
		Assert.Equal(3, printed.Split("recv 18002 CampBattleJoinReq").Length);
		Assert.Contains("recv 12510", printed);
		Assert.Contains("recv 18001", printed);
	}

	[Fact]
	public void CampWarHostOpensBeforeAnyStageReply()
	{
		// The camp war's and the manor war's stages (18013, 40045) are only pushed by the server
		// (CampWarManager.CanJoinWar and GuildManager.ShineManager wait for them): a hero who opens the
		// host before either came, as a freshly started game has none, sees the lords, the war not open
		// and no reward hints.
		var script = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, Script)));
		foreach (var m in new System.Collections.Generic.List<Newtonsoft.Json.Linq.JToken>(script["replies"]["13001"]))
			if ((int)m["code"] == 18013 || (int)m["code"] == 40045) m.Remove();
		GameRun.Boot();
		ManagerTemplate<CampWarManager>.instance.stageResp = null;
		ManagerTemplate<GuildManager>.instance.manorStageInfo = null;
		GameRun.ToTown(script.ToString());
		GameRun.Capture();
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#4/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/CampWarHonorPanel/PageRank/lord1") == "Borin"));
		Assert.Equal("攻城未开启", GameRun.Label("Map/uiLayer/CampWarHonorPanel/PageRank/TxtWarState"));
		Assert.Null(GameRun.Shown("Map/uiLayer/CampWarHonorPanel/nShineCamp"));
		Assert.Null(GameRun.Shown("Map/uiLayer/CampWarHonorPanel/nShineGuild"));
		Assert.DoesNotContain("NullReferenceException", GameRun.Printed());
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/CampWar/CampWarHonorPanel");
		LeaveTown();
	}

	[Fact]
	public void MonsterAttackFromTheExcitingPanelRefusesALowLevelThenEntersAtForty()
	{
		const string exciting = "Map/birthPos/TopRight2/grid/functionTemplate(Clone)#7/btnFunction", view = "Map/uiLayer/ExcitingActPanel/clone_monster/MonsterAttack/";

		// Level 1: the tab shows the siege's hours (ActiveSceneTimeTbl row 1) and its reward, and
		// the enter button only tips the level it needs.
		InTown();
		GameRun.Click(exciting);
		GameRun.Click("Map/uiLayer/ExcitingActPanel/nMosterTog");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "nTime") == "[20ff00]22:00-23:00  [-]"));
		Assert.Equal("potion", GameRun.Label(view + "commonItemSlot/txtItemName"));
		GameRun.Click(view + "nGO");
		Assert.True(GameRun.Until(() => Tipped("Level 40 needed")));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/ExcitingAct/ExcitingActPanel");
		LeaveTown();
		Assert.DoesNotContain("recv 12510", GameRun.Printed());

		// Level 40: the enter button asks for the siege's scene (12510).
		GameRun.ToTown(System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, Script)).Replace("\"lv\": 1,", "\"lv\": 40,"));
		GameRun.Capture();
		GameRun.Click(exciting);
		GameRun.Click("Map/uiLayer/ExcitingActPanel/nMosterTog");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "nLV") == "[20ff00]40级"));
		GameRun.Click(view + "nGO");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 12510")));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/ExcitingAct/ExcitingActPanel");
		LeaveTown();
	}
}
