// The newbie guide through the game's own classes against tests/data/guide.json: a new role (no
// finished steps, 13081) enters the outskirts, whose guide rows point at the first skill button.
using Xunit;

public class GuideTests
{
	[Fact]
	public void TheGuideShowsOverTheSkillButtonAndItsPressMovesItOn()
	{
		const string panel = "Map/uiLayer/NewbieGuidePanel/";
		const string skill = "Map/birthPos/actionButtonGroup/btnSkill1";
		GameRun.Capture();
		GameRun.ToTown("tests/data/guide.json");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "DecText") == "Tap the skill to strike"));
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 13080 PlayerNewRecordReq {\"flag\":1,\"indexString\":\"10101002\"}")), GameRun.Printed());
		// Off at the panel's _Init, the frame after it shows (ToTown may end in the frame it showed).
		Assert.True(GameRun.Until(() => !UIManager.instance.JoyStick.enable, 2));

		// A tap on the mask is not the button: the step stays.
		GameRun.Click(panel + "Maskone");
		Assert.Equal("Tap the skill to strike", GameRun.Label(panel + "DecText"));
		GameRun.Click(skill);
		Assert.Equal("Strike once more", GameRun.Label(panel + "DecText"));
		GameRun.Click(skill);
		Assert.True(GameRun.Until(() => GameRun.Shown("Map/uiLayer/NewbieGuidePanel") == null));
		Assert.True(UIManager.instance.JoyStick.enable);
	}

	[Fact]
	public void TheWelcomeGuidesTheHeroToTheSmithWhoseTaskIsAcceptedTalkedAndRewarded()
	{
		GameRun.Capture();
		// ToTown presses the welcome's btnStart (ClickFirst): the hero walks to the smith, NPC 30001
		// of the town's SceneTbl row, and the task dialog of the main task opens on arrival.
		GameRun.ToTown("tests/data/play-more.json");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/TaskDialogPanel/txtTaskTitle") == "Visit the smith"), GameRun.Printed());
		GameRun.Click("Map/uiLayer/TaskDialogPanel/btn");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 42001 TaskAcessReq {\"task_id\":1}")));

		// Accepted, the guide goes on to the talk, whose end is told to the server (42010).
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/TaskTalkPanel/content") == "Welcome, traveller."));
		GameRun.Click("Map/uiLayer/TaskTalkPanel/btn");
		GameRun.Click("Map/uiLayer/TaskTalkPanel/btn");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 42010 TaskTalkReq {\"id\":30001,\"index\":1,\"type\":1}")));

		// Finished, the dialog opens again for the reward; the reply deletes the task.
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/TaskDialogPanel/btn/label") == "领取奖励[-]"));
		GameRun.Click("Map/uiLayer/TaskDialogPanel/btn");
		Assert.True(GameRun.Until(() => PrireLin.Managers.ManagerTemplate<TaskManager>.instance.TaskList.Find(e => e.id == 1) == null));
		Assert.Contains("recv 42002 TaskRewardReq {\"task_id\":1,\"draw_type\":0}", GameRun.Printed());
		PrireLin.Managers.ManagerTemplate<TaskManager>.instance.ActiveTaskID = 0;
	}
}
