// The dungeon floors (FloorPanel) against tests/data/floors.json: the gem panel's btnFloor opens the
// floors tab on the server's floor state (32011), whose buttons send the sweep, reset, VIP reset,
// buff and enter requests through DungeonsCommand; the floor map's info rows (FloorScenceView) buy
// the buff again; leaving the floor map reopens the panel, whose next floor sends 32003. A floor
// above the hero's level and a buff without bind coins are refused with the code's hints.
using System.Text.RegularExpressions;
using Xunit;

public class FloorsTests
{
	const string Script = "tests/data/floors.json";
	const string Gem = "Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#4/btnFunction";
	const string Floor = "Map/uiLayer/FloorPanel/nFloorPlane/";
	const string Hud = "Map/uiLayer/DungeonScenePlane/";

	static int Count(string text, string line)
	{
		return Regex.Matches(text, Regex.Escape(line)).Count;
	}

	static void Quit()
	{
		GameRun.Click("Map/birthPos/subMenuGroup/mapFuncCon/DungeonMapFunction#2/btnQuitMap");
		GameRun.Until(() => false, 5);
		GameRun.Click("Map/uiLayer/DungeonScenePlane/btnQuitOK");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/birthPos/subMenuGroup/txtmapName") == "[b]town", 1500));
	}

	[Fact]
	public void FloorsSweepResetVipResetBuffEnterTheMapsBuffAndNextFloor()
	{
		GameRun.ToTown(Script);
		GameRun.Capture();
		Assert.True(GameRun.Until(() => GameRun.Shown(Gem) != null && GameRun.Shown(Gem).GetComponent<UIEventListener>() != null));
		GameRun.Click(Gem);
		GameRun.Click("Map/uiLayer/GemPanel/btnFloor");
		// Floor 1 of best 5, two resets; the milestone rewards of floors 5 and 10 (DungeonTbl rows).
		Assert.True(GameRun.Until(() => GameRun.Label(Floor + "nCurFloorlabel") == "1"));
		Assert.Equal("5", GameRun.Label(Floor + "nTopFloorlabel"));
		Assert.Equal("[20ff00]2[-]/2", GameRun.Label(Floor + "resetNum"));
		Assert.Equal("10层", GameRun.Label(Floor + "nRewardLastView/Item(Clone)#2/nFloorLabel"));

		// The sweep takes the hero past the best floor: the reset shows instead.
		GameRun.Click(Floor + "nShaoDangBt");
		Assert.True(GameRun.Until(() => GameRun.Label(Floor + "nCurFloorlabel") == "6"));
		Assert.Null(GameRun.Shown(Floor + "nShaoDangBt"));
		// Floor 6 wants level 10: the code's hint, nothing sent.
		GameRun.Click(Floor + "nTiaoZhanBt");
		Assert.Equal("等级不足，10级可挑战", GameRun.Label("Map/uiLayer/Tip/txtTips"));
		GameRun.Click(Floor + "nRestBt");
		Assert.True(GameRun.Until(() => GameRun.Label(Floor + "resetNum") == "[20ff00]1[-]/2"));
		// VIP 2 buys a reset for 10 gold (VipData privilege 16).
		GameRun.Click(Floor + "nVipResetBt");
		Assert.Equal("[f7e5b5]本次购买消耗10元宝\n(今日还可购买3次)[-]", GameRun.Label(Floor + "nVipPanel/nVipDec"));
		GameRun.Click(Floor + "nVipPanel/nVipEnterBt");
		Assert.True(GameRun.Until(() => GameRun.Label(Floor + "resetNum") == "[20ff00]2[-]/3"));
		GameRun.Click(Floor + "nBufBt");
		GameRun.Click(Floor + "nBuffPlane/nEnterCanece0");
		Assert.True(GameRun.Until(() => GameRun.Label(Floor + "nZhanLiAdd") == "[00ff00]  +100"));
		Assert.Equal("[00ff00]20", GameRun.Label(Floor + "nBuffJie"));

		// The challenge enters the floor map; leaving it opens the floors again, whose next floor
		// takes the hero back in.
		GameRun.Click(Floor + "nTiaoZhanBt");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/birthPos/subMenuGroup/txtmapName") == "[b]tower", 1500));
		// The floor map's info rows (FloorScenceView): the buff link shows its prices; the hero has
		// no bind coins (the code's hint, nothing sent) and buys it with gold.
		GameRun.Click(Hud + "nInfoView/txtTimeBoCi4");
		Assert.Equal("[feff8a]20", GameRun.Label(Hud + "FloorScenceView/nGuPlane/nMoneyGold/MoneyTool/txtValue"));
		GameRun.Click(Hud + "FloorScenceView/nGuPlane/nBindCoinBt");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "绑定金币不够"));
		GameRun.Click(Hud + "FloorScenceView/nGuPlane/nGoldBt");
		Assert.True(GameRun.Until(() => GameRun.Label(Hud + "nInfoView/txtTimeBoCi3") == "[f9d5a1]鼓舞次数 : [-]2/5[-]次"));
		Quit();
		Assert.True(GameRun.Until(() => GameRun.Label(Floor + "nCurFloorlabel") == "1"));
		GameRun.Click(Floor + "nNextFloorBt");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/birthPos/subMenuGroup/txtmapName") == "[b]tower", 1500));
		Quit();
		string printed = GameRun.Printed();
		Assert.Equal(1, Count(printed, "recv 32012 DungeonChonglouOneKeyFinishReq"));
		Assert.Equal(1, Count(printed, "recv 32011 DungeonChonglouResetReq"));
		Assert.Equal(1, Count(printed, "recv 32017 DungeonChonglouVipAddResetTimesReq"));
		Assert.Equal(2, Count(printed, "recv 32016 DungeonChonglouBuffReq"));
		Assert.Equal(1, Count(printed, "recv 32016 DungeonChonglouBuffReq {\"type\":2}"));
		Assert.Equal(1, Count(printed, "recv 32001 DungeonEnterReq {\"dungeon_id\":20301,\"dungeon_layer\":1}"));
		Assert.Equal(1, Count(printed, "recv 32003 EnterNextChonglouReq"));
		Assert.Null(GameRun.Shown("Map/uiLayer/FloorPanel"));
	}
}
