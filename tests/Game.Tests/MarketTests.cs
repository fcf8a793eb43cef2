// The sell hall through the game's own classes from the town against the Server stand-in with
// tests/data/market.json: its function button opens the hall, the buy page lists the server's goods,
// a purchase reaches the server decoded and the reply lowers the gold shown.
using UnityEngine;
using Xunit;

public class MarketTests
{
	const string Script = "tests/data/market.json";

	[Fact]
	public void SellHallListsTheServersGoodsBuysOneAndRefusesTooLittleGold()
	{
		GameRun.Capture();
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 13080 PlayerNewRecordReq")));
		GameRun.Until(() => false, 5);
		GameRun.Click("Map/birthPos/TopRight1/grid/functionTemplate(Clone)#4/btnFunction");
		string panel = "Map/uiLayer/SellPanel/", page = panel + "viewCon/cloneTmplet(Clone)/PageBuy/";
		Assert.True(GameRun.Until(() => GameRun.Shown(panel + "btnGrid/btnTmplet(Clone)") != null));
		GameRun.Click(panel + "btnGrid/btnTmplet(Clone)");
		// The config's first category (type 0) asks for the listing at once (41028, reply 41020).
		Assert.True(GameRun.Until(() => GameRun.Label(page + "itemTemplate(Clone)/txtItemName") == "potion"));
		Assert.Equal("sword", GameRun.Label(page + "itemTemplate(Clone)#2/txtItemName"));
		Assert.Equal("5000", GameRun.Label(page + "itemTemplate(Clone)#2/txtPrice"));
		GameRun.Until(() => false, 5);

		// The row's tip's buy button: AuctionCommand's AUCTION_BUY_REQ; the reply's gold shows.
		GameRun.Click(page + "itemTemplate(Clone)/btnBuy");
		GameRun.Click("Map/uiLayer/NewNoramlTips/gm");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "txtGold") == "900"));
		Assert.Contains("recv 41022 AuctionBuyReq {\"auction_item_id\":9001}", GameRun.Printed());
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 41020 AuctionInfoReq")));

		// The sword's 5000 is more than the 900 left: the code's hint, and no second request.
		GameRun.Until(() => false, 10);
		GameRun.Click(page + "itemTemplate(Clone)#2/btnBuy");
		GameRun.Click("Map/uiLayer/NewNoramlTips/gm");
		GameRun.Until(() => false, 20);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 41022 "));
		Assert.Equal("900", GameRun.Label("Map/birthPos/playerInfoMenuGroup/txtMoney"));
		UIManager.instance.CloseUIPanel("UI/Prefab/SellHall/SellPanel");
	}
}
