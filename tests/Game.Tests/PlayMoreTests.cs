// Play jobs' actions that tests/data/play.json does not reach from the town's buttons, through the
// game's own classes against tests/data/play-more.json.
using PrireLin.Managers;
using Xunit;

public class PlayMoreTests
{
	[Fact]
	public void TheTaskPanelListsTheTasksAndARowTransfersTheHeroToItsTarget()
	{
		const string row = "Map/uiLayer/NewTaskPanel/panelZone/c0/NewTask/nTempTaskItemInfo(Clone)/";
		GameRun.ToTown("tests/data/play-more.json");
		// The welcome's walk to the smith is not this test's: its guidance is dropped.
		ManagerTemplate<TaskManager>.instance.ActiveTaskID = 0;
		ManagerTemplate<TaskManager>.instance.RemoveTaskDelay();
		GameRun.Capture();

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
}
