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
		UIManager.instance.CloseTips();
		UIManager.instance.CloseUIPanel("UI/Prefab/SellHall/SellPanel");
	}
	[Fact]
	public void SellHallShelvesABagGoodTakesItOffAndShowsTheLog()
	{
		GameRun.Capture();
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 13080 PlayerNewRecordReq")));
		GameRun.Until(() => false, 5);
		GameRun.Click("Map/birthPos/TopRight1/grid/functionTemplate(Clone)#4/btnFunction");
		string panel = "Map/uiLayer/SellPanel/", page = panel + "viewCon/cloneTmplet(Clone)#2/PagePut/";
		string sold = "Map/uiLayer/SellSoldPanel/";
		// The sell tab: the bag's unbound goods (stone 10, horn 3) and the own listing (41024).
		GameRun.Click(panel + "btnGrid/btnTmplet(Clone)#2");
		Assert.True(GameRun.Until(() => GameRun.Label(page + "storage/slotgrid/template(Clone)/numberLabel") == "[00ff00]10"));
		Assert.True(GameRun.Until(() => GameRun.Label(page + "auctionItemTemplate(Clone)/txtItemName") == "horn"));
		GameRun.Until(() => false, 5);

		// A price of 0 is the mistake: the code's hint and no request.
		GameRun.Click(page + "storage/slotgrid/template(Clone)/btnCusSlot");
		GameRun.Click("Map/uiLayer/NewNoramlTips/sj");
		Assert.Equal("stone", GameRun.Label(sold + "txtItemName"));
		GameRun.Type(sold + "txtGold", "0");
		GameRun.Click(sold + "btnSold");
		Assert.Equal("请输入正确的值！", GameRun.Label("Map/uiLayer/Tip/txtTips"));

		// All ten at 20 each: the reply takes the stone from the bag and lists it.
		GameRun.Click(sold + "btnAll");
		GameRun.Type(sold + "txtGold", "20");
		GameRun.Click(sold + "btnSold");
		Assert.True(GameRun.Until(() => GameRun.Label(page + "auctionItemTemplate(Clone)#2/txtItemName") == "stone"));
		Assert.Contains("recv 41021 AuctionPutOnShelvesReq {\"item_id\":5003,\"item_num\":10,\"unit_price\":20}", GameRun.Printed());
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 41021 "));
		Assert.True(GameRun.Until(() => GameRun.Label(page + "storage/slotgrid/template(Clone)/numberLabel") == "[00ff00]3"));

		// Its tip's take-off button: the reply's listing no longer has it.
		GameRun.Click(page + "auctionItemTemplate(Clone)#2/btnShowTips");
		GameRun.Click("Map/uiLayer/NewNoramlTips/xj");
		Assert.True(GameRun.Until(() => GameRun.Shown(page + "auctionItemTemplate(Clone)#2/txtItemName") == null));
		Assert.Contains("recv 41023 AuctionPutOffShelvesReq {\"auction_item_id\":9102}", GameRun.Printed());

		// The log tab asks for the log (41026): a purchase in red, a sale in green.
		GameRun.Click(panel + "btnGrid/btnTmplet(Clone)#3");
		string log = panel + "viewCon/cloneTmplet(Clone)#3/PageLog/itemTemplate(Clone)";
		Assert.True(GameRun.Until(() => GameRun.Label(log + "/txtItemName") == "potion"));
		Assert.Equal("[ff4444]-100", GameRun.Label(log + "/txtPrice"));
		Assert.Equal("[00ff00]+60", GameRun.Label(log + "#2/txtPrice"));
		Assert.Equal("Cedric", GameRun.Label(log + "#2/txtBuyer"));
		UIManager.instance.CloseUIPanel("UI/Prefab/SellHall/SellPanel");
	}
}
