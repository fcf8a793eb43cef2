// Gifts through the game's own classes from the town against the Server stand-in with
// tests/data/gifts.json: the Gift function button opens the first top-up gift panel filled from the
// gift config rows, its claim reaches the server decoded and the replies mark the gift taken.
using UnityEngine;
using Xunit;

public class GiftsTests
{
	const string Script = "tests/data/gifts.json";
	const string UI = "Map/uiLayer/";

	static void ToTown()
	{
		GameRun.Capture();
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 13080 PlayerNewRecordReq")));
		GameRun.Until(() => false, 5);
		GameRun.Capture();
	}

	[Fact]
	public void GiftPanelShowsTheConfigRewardsAndClaimsTheFirstTopUpGift()
	{
		ToTown();
		GameRun.Click("Map/birthPos/TopRight1/grid/functionTemplate(Clone)#8/btnFunction");
		string panel = UI + "FirstRechargePanel/";
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "item2/TaskAwardItem/TxtNumber") == "1"));
		Assert.Equal("5", GameRun.Label(panel + "item1/TaskAwardItem/TxtNumber"));
		Assert.Null(GameRun.Shown(panel + "recharge"));

		GameRun.Click(panel + "getAward");
		Assert.True(GameRun.Until(() => GiftManager.instance.GetGiftState(10001) == GiftManager.GiftState.HAS_GET));
		Assert.Contains("recv 46003 GetGiftReq {\"id\":10001}", GameRun.Printed());
		Assert.True(GameRun.Until(() => GameRun.Shown(UI + "LastActivityComPanel") != null));
		UIManager.instance.CloseUIPanel("UI/Prefab/LastActivity/LastActivityComPanel");
	}
}
