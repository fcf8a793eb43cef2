// The dungeon module's other pages through the game's own classes against the Server stand-in with
// tests/data/dungeons.json, each opened from the town's dungeon button as a player opens it: the
// chapter reward (its stars and state), the entry count's reset and the stamina purchase; the experience page (practice
// seats); the outdoor map's transfer with its boss count, the PK call's enter (and the PK tab's
// level check) and the map's line change.
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class DungeonsTests
{
	const string Script = "tests/data/dungeons.json";
	const string Panel = "Map/uiLayer/DungeonsPanel/";
	const string Start = Panel + "nStartPanel/DungeonStartPanel/";
	const string Plane = Panel + "nNewChaptePlanePrefab/NewChaptePlane/";
	const string Exp = Panel + "ExpPanel/";
	const string ExpAsk = Exp + "nClonePrefab/TiShiView/";

	static void OpenDungeons()
	{
		GameRun.ToTown(Script);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/subMenuGroup/btnMainDun");
		Assert.True(GameRun.Until(() => GameRun.Label(Plane + "tempDungeonBT(Clone)#2/nameUI") == "wolf den"));
	}

	static void Close()
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/DungeonsPanel");
		GameRun.Until(() => false, 5);
	}

	/// Whether one of the floating tips shows the text.
	static bool Tipped(string text)
	{
		foreach (Transform t in PlayerLoopHost.Find("Map/uiLayer").transform)
			if (t.name == "Tip" && t.gameObject.activeInHierarchy && t.Find("txtTips") != null && t.Find("txtTips").GetComponent<UILabel>().text == text) return true;
		return false;
	}

	[Fact]
	public void ChapterRewardEntryResetAndStaminaPurchase()
	{
		OpenDungeons();
		// Chapter 1 has all its stars (32007: two levels of three): its reward shows ready, its
		// button asks for it (32005), and the reply shows it taken; a second press only tips.
		Assert.Equal("6/6", GameRun.Label(Panel + "nChapterXingLab"));
		Assert.Equal("可领取", GameRun.Label(Panel + "nChapterAwardLab"));
		GameRun.Click(Panel + "btnChapterAward");
		Assert.True(GameRun.Until(() => GameRun.Label(Panel + "nChapterAwardLab") == "已领取"));
		Assert.Contains("recv 32005 DungeonMainLineAwardReq {\"chapter\":1,\"type\":0}", GameRun.Printed());
		GameRun.Click(Panel + "btnChapterAward");
		Assert.True(Tipped("奖励已经领取"));
		Assert.Single(GameRun.Printed().Split("recv 32005 ")[1..]);

		// old road's entries are used up (32007): its reset (VIP privilege 21: one reset for 10 gold)
		// asks, and its OK sends the reset (32025); the new record shows the entries again.
		GameRun.Click(Plane + "tempDungeonBT(Clone)");
		Assert.Equal("0/3", GameRun.Label(Start + "nCiShu"));
		GameRun.Click(Start + "nResetBt");
		Assert.StartsWith("重置副本进入次数需要花费10元宝.", GameRun.Label(Panel + "nClonePrefab/TiShiView/nDec0"));
		GameRun.Click(Panel + "nClonePrefab/TiShiView/nBtTwo");
		Assert.True(GameRun.Until(() => GameRun.Label(Start + "nCiShu") == "3/3"));
		Assert.Contains("recv 32025 DungeonMainLineResetReq {\"dungeon_id\":20101}", GameRun.Printed());

		// wolf den costs more stamina than the hero has: its enter shows the purchase (2 left by VIP
		// privilege 14), whose button buys (13086); the reply's count leaves 1.
		GameRun.Click(Plane + "tempDungeonBT(Clone)#2");
		GameRun.Click(Start + "btnEnter");
		Assert.True(GameRun.Until(() => GameRun.Label(Panel + "nBuyStaPrefab/BuySTAPanel/nTimece") == "剩余购买次数：2"));
		Assert.DoesNotContain("recv 32001", GameRun.Printed());
		GameRun.Click(Panel + "nBuyStaPrefab/BuySTAPanel/nTb");
		// The panel's count is read when it shows: the reply's (13086) record is waited for first.
		Assert.True(GameRun.Until(() => ManagerTemplate<DungeonManager>.instance.nBuyStaResp.times == 1));
		GameRun.Click(Start + "btnEnter");
		Assert.True(GameRun.Until(() => GameRun.Label(Panel + "nBuyStaPrefab/BuySTAPanel/nTimece") == "剩余购买次数：1"));
		// The second purchase (13086#2) uses both up: a third shows tips row 2602 and sends nothing.
		GameRun.Click(Panel + "nBuyStaPrefab/BuySTAPanel/nTb");
		Assert.True(GameRun.Until(() => ManagerTemplate<DungeonManager>.instance.nBuyStaResp.times == 2));
		GameRun.Click(Start + "btnEnter");
		Assert.True(GameRun.Until(() => GameRun.Label(Panel + "nBuyStaPrefab/BuySTAPanel/nTimece") == "剩余购买次数：0"));
		GameRun.Click(Panel + "nBuyStaPrefab/BuySTAPanel/nTb");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/JumpVIPPanel/txtHint") == "No stamina purchases left today; a higher VIP level gives more"));
		Assert.Equal(3, GameRun.Printed().Split("recv 13086 ").Length);
		Close();
	}

	[Fact]
	public void ExperiencePageSeatsOccupyRobClearTheWaitAndBuyARobbery()
	{
		OpenDungeons();
		// The experience entry opens the page: it asks for chapter 1's seats (13087) and their
		// players' details (13088); a seat per ExpTemplate row, the second held by Borin.
		GameRun.Click(Panel + "nExperBT2");
		Assert.True(GameRun.Until(() => GameRun.Label(Exp + "nTempPeopleItem(Clone)#2/nRoleName") == "Borin"));
		Assert.Equal("wolf", GameRun.Label(Exp + "nTempPeopleItem(Clone)/nNameLab"));
		string printed = GameRun.Printed();
		Assert.Contains("recv 13087 GetPracticeInfoReq {\"para\":101}", printed);
		Assert.Contains("recv 13088 GetPracticePlayerDetailReq {\"player_ids\":[2001]}", printed);

		// A monster's seat cannot be robbed (nothing sent); occupying it sends 13090, whose reply's
		// fight against the wolf ends in the result, and the new record leaves 1 robbery.
		GameRun.Click(Exp + "nTempPeopleItem(Clone)/nRoleBT");
		GameRun.Click(ExpAsk + "nBtTwo");
		Assert.True(Tipped("怪物无法掠夺"));
		Assert.DoesNotContain("recv 13094", GameRun.Printed());
		GameRun.Click(ExpAsk + "nBtOne");
		Assert.True(GameRun.Until(() => GameRun.Label(Exp + "AnimatPlane/nTurnBaseFightViewTemp(Clone)/TargetPlayerView/playerName") == "wolf"));
		Assert.True(GameRun.Until(() => GameRun.Label(ExpAsk + "nDec0") == "恭喜您占领成功", 3000));
		GameRun.Click(ExpAsk + "nBtOne");
		Assert.Equal("1", GameRun.Label(Exp + "nLabTimece"));

		// Robbing Borin (13094): the fight's result shows the reply's experience and the record's
		// wait shows red; clearing it for 10 bound gold (13092) and buying a robbery (13093, VIP
		// privilege 19) change the page again.
		GameRun.Click(Exp + "nTempPeopleItem(Clone)#2/nRoleBT");
		GameRun.Click(ExpAsk + "nBtTwo");
		Assert.True(GameRun.Until(() => GameRun.Label(ExpAsk + "nDec0") == "恭喜您掠夺成功\n获取了120点经验", 3000));
		GameRun.Click(ExpAsk + "nBtOne");
		Assert.Matches(@"^\[ff0000\](01:00:00|00:5\d:\d\d)$", GameRun.Label(Exp + "nExpNextTime"));
		GameRun.Click(Exp + "nVipBt");
		Assert.Equal("花费10绑定元宝清除CD", GameRun.Label(ExpAsk + "nDec0"));
		GameRun.Click(ExpAsk + "nBtTwo");
		Assert.True(GameRun.Until(() => GameRun.Label(Exp + "nExpNextTime") == "[00ff00]00:00:00"));
		GameRun.Click(Exp + "btnBuyTimes");
		Assert.Equal("花费10元宝购买一次掠夺次数", GameRun.Label(ExpAsk + "nDec0"));
		GameRun.Click(ExpAsk + "nBtTwo");
		Assert.True(GameRun.Until(() => GameRun.Label(Exp + "nLabTimece") == "1"));
		Close();

		printed = GameRun.Printed();
		Assert.Contains("recv 13090 PracticeFightLocReq {\"id\":1011}", printed);
		Assert.Contains("recv 13094 PracticeRobLocReq {\"id\":1012}", printed);
		Assert.Contains("recv 13092 PracticeInstantCdReq", printed);
		Assert.Contains("recv 13093 PracticeBuyTimesReq", printed);
	}

	[Fact]
	public void OutdoorMapTransferWithItsBossThePkCallAndTheLineChange()
	{
		OpenDungeons();
		// The chapter's map entry shows its boss (SceneMon row) and asks for its count (12602).
		GameRun.Click(Panel + "nExperBT1");
		Assert.Equal("bandit chief", GameRun.Label(Panel + "transPlane/DungeonTransPanel/nTransBossLable"));
		Assert.True(GameRun.Until(() => GameRun.Label(Panel + "transPlane/DungeonTransPanel/nTranBossSta") == "[00ff00]未击杀[-]"));
		// Its transfer (32014) closes the panel; the reply's map change takes the hero to the
		// chapter's map (scene type 8, line 1), where the PK call (12008 stage 1) asks, and its OK
		// enters (32003).
		GameRun.Click(Panel + "transPlane/DungeonTransPanel/btnTrans");
		Assert.True(GameRun.Until(() => MapSceneManager.curMapID == 20100001 && GameRun.Shown("Map/uiLayer/TipsPanel/BtnOK") != null));
		Assert.Null(GameRun.Shown("Map/uiLayer/DungeonsPanel"));
		PlayerLoopHost.Frames(2);
		GameRun.Click("Map/uiLayer/TipsPanel/BtnOK");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 32003 PkMapEnterReq")));

		// The map panel's line list (the chapter's lines, 32020): the current line cannot be
		// pressed, the other one transfers there (32014 with its line) and the hero enters line 2.
		const string lines = "Map/uiLayer/MapNaviPanel/LinesListView/grid/";
		GameRun.Click("Map/birthPos/subMenuGroup/btnMinimap");
		GameRun.Click("Map/uiLayer/MapNaviPanel/btnChangeLine");
		Assert.Equal("1线(当前)", GameRun.Label(lines + "LineUnitTemplate(Clone)/txtLineTitle"));
		Assert.False(GameRun.Shown(lines + "LineUnitTemplate(Clone)/btnUnit").GetComponent<UIButton>().isEnabled);
		Assert.Equal("2线", GameRun.Label(lines + "LineUnitTemplate(Clone)#2/txtLineTitle"));
		GameRun.Click(lines + "LineUnitTemplate(Clone)#2/btnUnit");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/birthPos/subMenuGroup/txtmapName") == "[b]hills(2线)"));
		Assert.Contains("recv 32014 DungeonMainLineTransferReq {\"chapter\":1,\"line\":1}", GameRun.Printed());

		// The exciting events' PK tab (open by that stage, its time from the ActiveSceneTime row of
		// type 13) keeps a hero below level 40 out: a tip, nothing sent.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#7/btnFunction");
		GameRun.Click("Map/uiLayer/ExcitingActPanel/nKingOfPkTog");
		Assert.StartsWith("[E7E7E7]20:00~20:30[-]", GameRun.Label("Map/uiLayer/ExcitingActPanel/clone_kingOfPk/KingOfPk/activityTime"));
		GameRun.Click("Map/uiLayer/ExcitingActPanel/clone_kingOfPk/KingOfPk/btnEnter");
		Assert.True(Tipped("玩家等级未达要求"));
		Assert.Single(GameRun.Printed().Split("recv 32003 ")[1..]);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/ExcitingAct/ExcitingActPanel");

		string printed = GameRun.Printed();
		Assert.Contains("recv 12602 MapBossCountReq {\"scene_id\":20100001}", printed);
		Assert.Contains("recv 32014 DungeonMainLineTransferReq {\"chapter\":1,\"line\":0}", printed);
	}
}
