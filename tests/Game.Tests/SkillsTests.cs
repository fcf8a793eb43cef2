// Skills from the town against tests/data/skills.json, through the game's own classes as the
// Player presses them: the Skill function button's panel, its skills and a level-up.
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class SkillsTests
{
	const string Panel = "Map/uiLayer/SkillPanel_new/";
	const string Grid = Panel + "storage/slotgrid/";

	[Fact]
	public void SkillPanelListsTheCareersSkillsAndLevelsUpTheSelectedOne()
	{
		GameRun.ToTown("tests/data/skills.json");
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#2/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(Grid + "template(Clone)#3/txtName") == "[b][ffff00]charge"));
		Assert.Equal("LV1", GameRun.Label(Grid + "template(Clone)/txtLevel"));
		Assert.Equal("LV1", GameRun.Label(Grid + "template(Clone)#2/txtLevel"));
		// The third is the career's skill not learned yet: its mark, no level.
		Assert.NotNull(GameRun.Shown(Grid + "template(Clone)#3/UnLearnMark"));

		// An empty slot's press sends nothing; the level-up takes the selected (first) skill.
		GameRun.Click(Grid + "template(Clone)#4/btnSkill");
		GameRun.Click(Panel + "btnUpLV");
		Assert.True(GameRun.Until(() => GameRun.Label(Grid + "template(Clone)/txtLevel") == "LV2"));
		string printed = GameRun.Printed();
		Assert.Contains("recv 14000 GetSkillListReq", printed);
		Assert.Equal(1, printed.Split("recv 14003 ").Length - 1);
		Assert.Contains("recv 14003 UplvSkillReq {\"skill_id\":110201,\"equip_ids\":[]}", printed);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/SkillNew/SkillPanel_new");
	}
}
