// Play jobs' actions that tests/data/play.json does not reach from the town's buttons, through the
// game's own classes against tests/data/play-more.json.
using System.Linq;
using PrireLin.Managers;
using Xunit;

public class PlayMoreTests
{
	/// The town with the printout captured; the welcome's walk to the smith is not these tests': its guidance is dropped.
	static void InTown()
	{
		GameRun.ToTown("tests/data/play-more.json");
		ManagerTemplate<TaskManager>.instance.ActiveTaskID = 0;
		ManagerTemplate<TaskManager>.instance.RemoveTaskDelay();
		GameRun.Capture();
	}

	[Fact]
	public void TheTaskPanelListsTheTasksAndARowTransfersTheHeroToItsTarget()
	{
		const string row = "Map/uiLayer/NewTaskPanel/panelZone/c0/NewTask/nTempTaskItemInfo(Clone)/";
		InTown();

		// The Task function button (function 4, opened by 31001) opens the task list tab: a row per
		// task of the list (42000) from its Taskcfg row.
		GameRun.Click("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#6/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(row + "taskName") == "Visit the smith"));
		Assert.Equal("Scout the pass", GameRun.Label("Map/uiLayer/NewTaskPanel/panelZone/c0/NewTask/nTempTaskItemInfo(Clone)#2/taskName"));

		// The scout task's target lies in the outskirts: its row's button asks for the transfer
		// (42007), whose reply's map change takes the hero there.
		GameRun.Click("Map/uiLayer/NewTaskPanel/panelZone/c0/NewTask/nTempTaskItemInfo(Clone)#2/taskButton");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/birthPos/subMenuGroup/txtmapName") == "[b]outskirts", 900), GameRun.Printed());
		Assert.Contains("recv 42007 TaskTargetTransferReq {\"task_id\":3}", GameRun.Printed());
	}

	[Fact]
	public void TheDailyTaskRowOpensTheDailyPanelWhichBuysARoundAndFinishesAll()
	{
		const string daily = "Map/uiLayer/DailyTaskPanel/";
		InTown();

		// The daily task's row (its Taskcfg row's openFunction) opens the daily task panel.
		GameRun.Click("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#6/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/NewTaskPanel/panelZone/c0/NewTask/nTempTaskItemInfo(Clone)#3/taskName") == "Daily errands"));
		GameRun.Click("Map/uiLayer/NewTaskPanel/panelZone/c0/NewTask/nTempTaskItemInfo(Clone)#3/taskButton");
		Assert.True(GameRun.Until(() => GameRun.Label(daily + "extraTimes") == "[b]今日还可完成日常9环"));

		// An extra round (42005), then no purchase left: the tip, nothing sent.
		GameRun.Click(daily + "AddTimes");
		Assert.True(GameRun.Until(() => GameRun.Label(daily + "extraTimes") == "[b]今日还可完成日常10环"));
		GameRun.Click(daily + "AddTimes");
		Assert.Equal("今天购买次数已用完", GameRun.Label("Map/uiLayer/Tip/txtTips"));

		// The one-key finish (42006): the reply's rewards (42008) show as value tips.
		GameRun.Click(daily + "btnAward1");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/ValueTips/text") == "[b][F8B500]经验:300"));
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/ValueTips#2/text") == "[b][F8B500]绑定金币:200"), GameRun.Printed());
		Assert.True(GameRun.Until(() => GameRun.Label(daily + "extraTimes") == "[b]今日还可完成日常0环"));
		GameRun.Click(daily + "closeButton");
		Assert.Null(GameRun.Shown(daily));
		string printed = GameRun.Printed();
		Assert.Contains("recv 42005 TaskVipBuyDayCountReq {\"count\":1}", printed);
		Assert.Single(printed.Split("recv 42005").Skip(1));
		Assert.Contains("recv 42006 TaskVipFinishAllTaskReq {\"mulriple\":1}", printed);
	}

	[Fact]
	public void AVip2HeroFinishesAllOnTheFirstTierWhoseRowsStopAtVip1()
	{
		const string daily = "Map/uiLayer/DailyTaskPanel/";
		// DailyTaskFinishTbl has no VIP 2 row for the first tier: its price falls back to the tier's own VIP 0 row.
		GameRun.ToTown(System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, "tests/data/play-more.json")).Replace("\"vip\": 1", "\"vip\": 2"));
		ManagerTemplate<TaskManager>.instance.ActiveTaskID = 0;
		ManagerTemplate<TaskManager>.instance.RemoveTaskDelay();
		GameRun.Capture();
		GameRun.Click("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#6/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/NewTaskPanel/panelZone/c0/NewTask/nTempTaskItemInfo(Clone)#3/taskName") == "Daily errands"));
		GameRun.Click("Map/uiLayer/NewTaskPanel/panelZone/c0/NewTask/nTempTaskItemInfo(Clone)#3/taskButton");
		Assert.True(GameRun.Until(() => GameRun.Label(daily + "extraTimes") == "[b]今日还可完成日常9环"));
		GameRun.Click(daily + "btnAward1");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 42006 TaskVipFinishAllTaskReq {\"mulriple\":1}")), GameRun.Printed());
		GameRun.Click(daily + "closeButton");
	}

	[Fact]
	public void TheTaskShortcutsArrowSlidesItAwayAndBack()
	{
		const string shortcut = "Map/birthPos/playerInfoMenuGroup/taskShortcutInfo/";
		InTown();

		// The arrow plays the shortcut's own slide (its UIPlayTween) and turns to point back.
		GameRun.Click(shortcut + "btnHideShow");
		Assert.Equal(180, (int)System.Math.Round(GameRun.Shown(shortcut + "btnHideShow").transform.localEulerAngles.y));
		GameRun.Click(shortcut + "btnHideShow");
		Assert.Equal(0, (int)System.Math.Round(GameRun.Shown(shortcut + "btnHideShow").transform.localEulerAngles.y));
	}

	[Fact]
	public void TheSmithsTaskDialogNamesItsRewardItem()
	{
		const string item = "Map/uiLayer/TaskDialogPanel/poolViewItem/parent/itemTemplate(Clone)/";
		// The welcome's walk to the smith opens the main task's dialog: its reward, an item with its name.
		GameRun.ToTown("tests/data/play-more.json");
		Assert.True(GameRun.Until(() => GameRun.Label(item + "TxtNumber") == "50"));
		Assert.Equal("feather", GameRun.Label(item + "TxtName"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Task/TaskDialogPanel");
		ManagerTemplate<TaskManager>.instance.ActiveTaskID = 0;
		ManagerTemplate<TaskManager>.instance.RemoveTaskDelay();
	}
}
