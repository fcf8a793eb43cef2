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
		GameRun.ToTownPastGuide(Script);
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
		GameRun.ToTownPastGuide(Script);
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
	[Fact]
	public void AuctionListsTheGoodsBuysOneShelvesABagGoodAndTakesItOff()
	{
		GameRun.ToTownPastGuide(Script);
		GameRun.Click("Map/birthPos/TopRight1/grid/functionTemplate(Clone)#3/btnFunction");
		string panel = "Map/uiLayer/AuctionPanel/", row = panel + "pageBuy/shelf/grid/auctionItemPrefab(Clone)";
		string tips = "Map/birthPos/defaultTipsPlace/AuctionTips/";
		// The panel asks for page 1 (41020): the others' goods to buy, the own horn to take off.
		Assert.True(GameRun.Until(() => GameRun.Label(row + "/txtItemName") == "potion"));
		Assert.Equal("[ffdf01]Brenna[-]", GameRun.Label(row + "/txtPlayerName"));
		Assert.True(GameRun.Until(() => GameRun.Label(row + "#3/txtItemName") == "horn"));
		Assert.NotNull(GameRun.Shown(row + "#3/btnSold"));
		Assert.Null(GameRun.Shown(row + "#3/btnBuy"));
		GameRun.Until(() => false, 5);

		// AuctionCommand's AUCTION_BUY_REQ through the listing's tip; the reply's gold and the hint.
		GameRun.Click(row + "/btnBuy");
		Assert.Equal("100", GameRun.Label(tips + "txtPrice"));
		GameRun.Click(tips + "btnBuy");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "pageBuy/buyhint/txtItemName") == "potion"));
		Assert.Contains("recv 41022 AuctionBuyReq {\"auction_item_id\":9001}", GameRun.Printed());
		Assert.True(GameRun.Until(() => GameRun.Label("Map/birthPos/playerInfoMenuGroup/txtMoney") == "900"));
		Assert.Equal("购买成功", GameRun.Label("Map/uiLayer/Tip/txtTips"));
		// The sell hall, not opened, has no query of its own to repeat after the buy.
		Assert.DoesNotContain("listener of 41022", GameRun.Printed());
		// The panel's money bar hears the player info update (13018) too.
		Assert.Equal("900", GameRun.Label(panel + "moneyInfo/txtGold"));

		// The sword's 5000 is more than the 900 left: the code's hint, and no request.
		GameRun.Click(row + "#2/btnBuy");
		GameRun.Click(tips + "btnBuy");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "元宝不足"));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 41022 "));
		UIManager.instance.CloseUIPanel("UI/Prefab/Common4/Panel/JumpChargePanel");

		// AUCTION_PUT_ON_SHELVE from the put page: the stone, all ten at 20.
		GameRun.Click(panel + "btnPageSold");
		GameRun.Click(panel + "pageSold/btnActivePutPage");
		string put = panel + "pagePut/";
		Assert.True(GameRun.Until(() => GameRun.Label(put + "storage/slotgrid/template(Clone)/numberLabel") == "[00ff00]10"));
		GameRun.Until(() => false, 5);
		GameRun.Click(put + "storage/slotgrid/template(Clone)/btnCusSlot");
		Assert.Equal("10", GameRun.Shown(put + "inputAuctionNum").GetComponent<UIInput>().value);
		GameRun.Type(put + "inputUnitPrice", "20");
		GameRun.Click(put + "btnPut");
		// The sold page's own list request (41024) was answered before: wait for the put itself.
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 41021 AuctionPutOnShelvesReq {\"item_id\":5003,\"item_num\":10,\"unit_price\":20}")));

		// AUCTION_PUT_OFF_SHELVE from the own shelf: the stone goes back to the bag.
		GameRun.Click(panel + "btnPageSold");
		string sold = panel + "pageSold/shelf/grid/auctionItemPrefab(Clone)#2/";
		Assert.True(GameRun.Until(() => GameRun.Label(sold + "txtItemName") == "stone"));
		GameRun.Until(() => false, 5);
		GameRun.Click(sold + "btnSold");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 41023 AuctionPutOffShelvesReq {\"auction_item_id\":9102}")));
		Assert.True(GameRun.Until(() => ItemManager.instance.BackpackList.Exists(e => e.miteminfo.id == 5003 && e.miteminfo.total == 10)));
		UIManager.instance.CloseUIPanel("UI/Prefab/Auction/AuctionPanel");
	}
}
