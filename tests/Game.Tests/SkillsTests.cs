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

	[Fact]
	public void APressedSlotIsSelectedActivatedWhenNotLearnedAndEquippedIntoTheBar()
	{
		GameRun.ToTown("tests/data/skills.json");
		PlayerLoopHost.Frames(300);
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#2/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(Grid + "template(Clone)#3/txtName") == "[b][ffff00]charge"));
		GameRun.Capture();

		// The charge slot pressed: it is the selected one (and SkillManager's), the first is not.
		GameRun.Click(Grid + "template(Clone)#3/btnSkill");
		Assert.True(GameRun.Shown(Grid + "template(Clone)#3/skillSelectToggle").GetComponent<UIToggle>().value);
		Assert.False(GameRun.Shown(Grid + "template(Clone)/skillSelectToggle").GetComponent<UIToggle>().value);
		Assert.Equal(110601, ManagerTemplate<SkillManager>.instance.selectedSkill.mskillinfo.skill_id);

		// Not learned yet: the button activates it (14007), and the refresh shows it learned.
		GameRun.Click(Panel + "btnUpLV");
		Assert.True(GameRun.Until(() => GameRun.Label(Grid + "template(Clone)#3/txtLevel") == "LV1"));
		Assert.Null(GameRun.Shown(Grid + "template(Clone)#3/UnLearnMark"));
		Assert.Contains("recv 14007 ActiveSkillReq {\"skill_id\":110601}", GameRun.Printed());
		Assert.DoesNotContain("recv 14003", GameRun.Printed());

		// The equip bar: charge into slot3 (14004 type 1), the new list (14000) shows it there; cleave
		// into slot4 leaves slot1 first (type 2), as one skill sits in one slot.
		Assert.Equal("110201", Icon(Panel + "skillEquip/slot1/icon"));
		GameRun.Click(Panel + "skillEquip/slot3/btnSlot");
		Assert.True(GameRun.Until(() => Icon(Panel + "skillEquip/slot3/icon") == "110601"));
		GameRun.Click(Grid + "template(Clone)/btnSkill");
		GameRun.Click(Panel + "skillEquip/slot4/btnSlot");
		Assert.True(GameRun.Until(() => Icon(Panel + "skillEquip/slot4/icon") == "110201"));
		Assert.Equal("JN_BT_3", Icon(Panel + "skillEquip/slot1/icon"));
		string printed = GameRun.Printed();
		Assert.Contains("recv 14004 LoadUnloadSkillReq {\"type\":1,\"skill_pos_type\":1,\"src_pos\":3,\"dest_pos\":3}", printed);
		Assert.Contains("recv 14004 LoadUnloadSkillReq {\"type\":2,\"skill_pos_type\":1,\"src_pos\":1,\"dest_pos\":0}", printed);
		Assert.Contains("recv 14004 LoadUnloadSkillReq {\"type\":1,\"skill_pos_type\":1,\"src_pos\":1,\"dest_pos\":4}", printed);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/SkillNew/SkillPanel_new");
	}

	static string Icon(string path)
	{
		return GameRun.Shown(path).GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void TheStagePageRaisesTheSkillsStageOnceAndIsClosedAtItsTopStage()
	{
		GameRun.ToTown("tests/data/skills.json");
		PlayerLoopHost.Frames(300);
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#2/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(Grid + "template(Clone)#3/txtName") == "[b][ffff00]charge"));
		GameRun.Capture();

		// Cleave chosen: its next stage's row (SkillupcfgTbl) and cost; the button sends 14005, and
		// the refresh (14002) brings cleave at stage 2, its total level 11.
		GameRun.Click(Grid + "template(Clone)/btnSkill");
		Assert.Equal("cleave II", GameRun.Label(Panel + "upStageInfo/InfoEffectNext"));
		Assert.Equal("feather", GameRun.Label(Panel + "upStageInfo/UpStageCostName"));
		GameRun.Click(Panel + "upStageInfo/UpStageButton");
		Assert.True(GameRun.Until(() => GameRun.Label(Grid + "template(Clone)/txtTotalLevel") == "11/1"));
		// Chosen again at its top stage: no next stage, the button is disabled and sends nothing.
		GameRun.Click(Grid + "template(Clone)/btnSkill");
		Assert.Equal("已满阶", GameRun.Label(Panel + "upStageInfo/InfoEffectNext"));
		Assert.False(NGUIHost.Click(GameRun.Shown(Panel + "upStageInfo/UpStageButton")));
		PlayerLoopHost.Frames(10);
		string printed = GameRun.Printed();
		Assert.Equal(1, printed.Split("recv 14005 ").Length - 1);
		Assert.Contains("recv 14005 UpstageSkillReq {\"skill_id\":110201}", printed);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/SkillNew/SkillPanel_new");
	}

	[Fact]
	public void ASkillPressedDuringItsCooldownSendsNothingAndAfterItOnTheServersRunningClockSendsAgain()
	{
		const string whirl = "Map/birthPos/actionButtonGroup/btnSkill2";
		GameRun.ToTown("tests/data/skills.json");
		PlayerLoopHost.Frames(300);
		Assert.True(GameRun.Until(() => GameRun.Shown("Map Root/PlayerLayer/30001Monster") != null));
		GameRun.Capture();
		// Pressed until it goes out: a press that TownCommand.CanUseSkill refuses waits in its cache
		// for a re-attack instead (on a loaded machine the first press once sent nothing).
		System.Func<bool> sent = () => GameRun.Printed().Contains("recv 14001 UseSkillReq {\"user_id\":0,\"skill_id\":110301");
		Assert.True(GameRun.Until(() => { GameRun.Click(whirl); return GameRun.Until(sent, 100); }, 9));
		// Pressed again past the 1 s wait for a reply (the script sends none), within its 8 s: nothing is sent.
		Assert.True(GameRun.Until(() => ManagerTemplate<FightManager>.instance.IsUsingSkillComp()));
		GameRun.Click(whirl);
		GameRun.Until(() => false, 30);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 14001"));
		// Its 8 s cooldown ends on the server's time (the heartbeats' running timestamp): pressed again.
		Assert.True(GameRun.Until(() => !ManagerTemplate<FightManager>.instance.IsSkillInCD(110301), 1500), "the cooldown did not end");
		GameRun.Click(whirl);
		Assert.True(GameRun.Until(() => System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 14001").Count == 2));
	}
}
