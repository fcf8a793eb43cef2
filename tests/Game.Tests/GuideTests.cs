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
		Assert.False(UIManager.instance.JoyStick.enable);

		// A tap on the mask is not the button: the step stays.
		GameRun.Click(panel + "Maskone");
		Assert.Equal("Tap the skill to strike", GameRun.Label(panel + "DecText"));
		GameRun.Click(skill);
		Assert.Equal("Strike once more", GameRun.Label(panel + "DecText"));
		GameRun.Click(skill);
		Assert.True(GameRun.Until(() => GameRun.Shown("Map/uiLayer/NewbieGuidePanel") == null));
		Assert.True(UIManager.instance.JoyStick.enable);
	}
}
