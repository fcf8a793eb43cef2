// Trade and money through the game's own classes from the town against the Server stand-in with
// tests/data/trade.json: each job's panel opens as its button (or the NPC's dialogue) opens it, its
// actions reach the server decoded and the scripted replies change what the panel and the town show.
using UnityEngine;
using Xunit;

public class TradeTests
{
	const string Script = "tests/data/trade.json";
	const string UI = "Map/uiLayer/";

	/// The town as the start input reaches it, once the entry's newbie guide step (which closes the
	/// open panels) has been recorded.
	static void ToTown()
	{
		GameRun.ToTownPastGuide(Script);
		GameRun.Capture();
	}

	[Fact]
	public void NpcShopListsTheConfigGoodsBuysOneAndRefusesTooLittleMoney()
	{
		ToTown();
		// The minimap's elder: the hero walks to it and its dialogue's shop function (NpcFunTbl 1010,
		// NpcPanel.PushBT) opens the shop with that id.
		GameRun.Click("Map/birthPos/subMenuGroup/btnMinimap");
		Assert.True(GameRun.Until(() => GameRun.Shown(UI + "MapNaviPanel/NaviMenu/table/second0_1") != null));
		GameRun.Click(UI + "MapNaviPanel/NaviMenu/table/second0_1");
		Assert.True(GameRun.Until(() => GameRun.Label(UI + "NpcPanel/PanelType1/text") == "shop", 1500), "no NPC panel");
		GameRun.Click(UI + "NpcPanel/PanelType1");
		string shop = UI + "ShopPanel/";
		Assert.True(GameRun.Until(() => GameRun.Label(shop + "tempShopBT(Clone)/ItemNameUI") == "potion"));
		Assert.Equal("100", GameRun.Label(shop + "tempShopBT(Clone)/jiaGeUI"));
		GameRun.Until(() => false, 5);

		GameRun.Click(shop + "tempShopBT(Clone)");
		GameRun.Click(shop + "btnBuy");
		Assert.True(GameRun.Until(() => PlayerManager.me.bind_coin == 50), System.Text.RegularExpressions.Regex.Replace(GameRun.Printed(), ".*HeartBeat.*\n", ""));
		Assert.Contains("recv 15600 BuyGoodsReq {\"shop_id\":1010,\"shop_item_id\":1}", GameRun.Printed());

		// 50 left for a price of 100: the code's hint (TipsManager), and no second request.
		GameRun.Click(shop + "btnBuy");
		GameRun.Until(() => false, 20);
		Assert.Equal(50, PlayerManager.me.bind_coin);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 15600 "));
		GameRun.Click(shop + "btnClose");
	}

	[Fact]
	public void RechargeListsTheConfigAmountsAndAPurchaseAnswersUnpaidWithNothingCredited()
	{
		ToTown();
		GameRun.Click("Map/birthPos/playerInfoMenuGroup/btnCharge");
		string panel = UI + "RechargePanel/";
		Assert.True(GameRun.Until(() => GameRun.Shown(panel + "items/parent/itemTemplate(Clone)") != null));
		GameRun.Until(() => false, 5);
		RechargeItem[] tiles = GameRun.Shown(panel + "items/parent").GetComponentsInChildren<RechargeItem>();
		Assert.Equal(new[] { "year card", "month card", "60元宝", "300元宝", "￥1=10元宝" }, System.Array.ConvertAll(tiles, t => t.TitleLab.text));

		// The 6 yuan tile: the order goes to the server, its reply to the SDK stand-in, which answers
		// unpaid (SDK.SdkPayComplete): the panel's failed path (its tip, no waiting spinner), no gold
		// credited and no GM recharge (61002) sent.
		Assert.True(NGUIHost.Click(tiles[2].gameObject));
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("send 13005 ")));
		Assert.Contains("recv 13005 RequestRechargeOrderReq {\"recharge_type\":1,\"index\":0,\"money\":600}", GameRun.Printed());
		Assert.True(GameRun.Until(() => GameRun.Label(UI + "Tip/txtTips") == "跳转页面失败"));
		Assert.Null(GameRun.Shown(panel + "nWaitSpr"));
		GameRun.Until(() => false, 20);
		Assert.DoesNotContain("recv 61002", GameRun.Printed());
		Assert.Equal(1000, PlayerManager.me.gold);
		Assert.Equal("1000", GameRun.Label("Map/birthPos/playerInfoMenuGroup/txtMoney"));
		UIManager.instance.CloseUIPanel("UI/Prefab/Recharge/RechargePanel");
	}

	[Fact]
	public void VipPanelShowsTheLevelsRewardClaimsItAndRefusesOneNotReached()
	{
		ToTown();
		GameRun.Click("Map/birthPos/playerInfoMenuGroup/btnVIP");
		string panel = UI + "VipPanel/";
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "name1") == "potion"));
		Assert.Equal("5", GameRun.Label(panel + "item1/commonItemSlot/txtItemNum"));
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "getAward/label") == "领取礼包"));
		GameRun.Until(() => false, 5);

		// VipCommand's GET_REWARD: the claim reaches the server, whose reward list marks it taken.
		GameRun.Click(panel + "getAward");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "getAward/label") == "已领取"));
		Assert.Contains("recv 13070 PlayerVipRewardReq {\"level\":1}", GameRun.Printed());

		// VIP2's reward is not reached yet (state 0): the code's hint, and no request.
		GameRun.Click(panel + "rightButton");
		Assert.Equal("2", GameRun.Label(panel + "lvGift"));
		GameRun.Click(panel + "getAward");
		GameRun.Until(() => false, 20);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 13070 "));
		UIManager.instance.CloseUIPanel("UI/Prefab/Vip/VipPanel");
	}

	[Fact]
	public void MallShowsThePagesGoodsBuysOneThroughTheDialogAndRefusesTooLittleGold()
	{
		ToTown();
		GameRun.Click("Map/birthPos/playerInfoMenuGroup/btnMall1");
		string panel = UI + "ShopPanel/", item = panel + "pageScrollView/parent/itemTemplate(Clone)";
		GameRun.Until(() => false, 5);
		// The level goods' tab, then the day discount's, whose goods the server sent (46000, type 5).
		GameRun.Click(panel + "h0");
		GameRun.Click(panel + "h1");
		// The level tab's list also starts with the potion (46010, at 80): wait for the day discount's rows.
		GameRun.Until(() => GameRun.Label(item + "#2/itemName") == "sword");
		Assert.True(GameRun.Until(() => GameRun.Label(item + "/itemName") == "potion"));
		Assert.Equal("sword", GameRun.Label(item + "#2/itemName"));

		// MallCommand's buy through the buy dialog; the reply lowers the gold the town shows.
		GameRun.Click(item + "/buy");
		Assert.Equal("[ffff00]总价:100[-]", GameRun.Label(UI + "ShowItemBuy/priceSum"));
		GameRun.Click(UI + "ShowItemBuy/buyButton");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/birthPos/playerInfoMenuGroup/txtMoney") == "900"));
		Assert.Contains("recv 46001 MallBuyshopReq {\"shopid\":301,\"number\":1,\"currency_no\":1}", GameRun.Printed());

		// The sword's 5000 is more than the 900 left: the dialog's hint, and no request.
		GameRun.Click(item + "#2/buy");
		GameRun.Click(UI + "ShowItemBuy/buyButton");
		GameRun.Until(() => false, 20);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 46001 "));
		Assert.NotNull(GameRun.Shown(UI + "ShowItemBuy"));
		UIManager.instance.CloseUIPanel("UI/Prefab/Common/ShowItemBuy");
		UIManager.instance.CloseUIPanel("UI/Prefab/Mall/ShopPanel");
	}
	[Fact]
	public void CheapShopListsTheDayOffersBuysOneAndRefusesTooLittleGold()
	{
		ToTown();
		// The Activity function button, then the seven-day page's sales button: the day offers.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#6/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Shown(UI + "ActivityPanel/sevenDaysPage/btnJumpTimeSales") != null));
		GameRun.Until(() => false, 5);
		GameRun.Click(UI + "ActivityPanel/sevenDaysPage/btnJumpTimeSales");
		string row = UI + "CheaPanel/tempCheaOb(Clone)";
		Assert.True(GameRun.Until(() => GameRun.Label(row + "/ItemEndJie") == "100"));
		// A list held from before may show its rows before the server's thread prints this request.
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 46000 MallShoplistReq {\"type\":5}")));
		Assert.Equal("[00ff00]限购99次", GameRun.Label(row + "/ItemChiShu"));
		Assert.True(GameRun.Until(() => GameRun.Label(row + "#2/ItemEndJie") == "5000"));
		GameRun.Until(() => false, 5);

		// ShopCommand's list and MallCommand's buy: the reply's gold shows in the town.
		GameRun.Click(row + "/ItemBuyBt");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/birthPos/playerInfoMenuGroup/txtMoney") == "900"));
		Assert.Contains("recv 46001 MallBuyshopReq {\"shopid\":301,\"number\":1,\"currency_no\":1}", GameRun.Printed());

		// The sword's 5000 is more than the 900 left: the code's hint, and no request.
		GameRun.Click(row + "#2/ItemBuyBt");
		GameRun.Until(() => false, 20);
		Assert.Equal("元宝不够，无法购买", GameRun.Label("Map/uiLayer/Tip/txtTips"));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 46001 "));
		UIManager.instance.CloseUIPanel("UI/Prefab/Npc/CheaPanel");
	}
	[Fact]
	public void MallLevelGoodsBuysOneThroughTheDialogAndRefusesOneBoughtBefore()
	{
		ToTown();
		GameRun.Click("Map/birthPos/playerInfoMenuGroup/btnMall1");
		string panel = UI + "ShopPanel/", item = panel + "pageScrollView/parent/itemTemplate(Clone)";
		GameRun.Until(() => false, 5);
		// The level goods' tab shows the list the server sent at the entry (46010), once the day
		// discount's (h1, the button's tab) has shown and its tabs take presses again.
		GameRun.Until(() => GameRun.Label(item + "#2/itemName") == "sword");
		GameRun.Click(panel + "h0");
		Assert.True(GameRun.Until(() => GameRun.Label(item + "/itemName") == "potion"));
		Assert.Equal("sword", GameRun.Label(item + "#2/itemName"));
		GameRun.Until(() => false, 5);

		// MallCommand's LEVEL_GOODS_BUY_REQ through the buy dialog; the reply lowers the gold.
		GameRun.Click(item + "/buy");
		GameRun.Click(UI + "ShowItemBuy/buyButton");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/birthPos/playerInfoMenuGroup/txtMoney") == "920"));
		Assert.Contains("recv 46011 LevelSaleBuyReq {\"shopid\":401,\"no\":1}", GameRun.Printed());

		// The sword was bought before (is_buy): marked, its button disabled, and nothing is sent.
		Assert.NotNull(GameRun.Shown(item + "#2/hasBuy"));
		Assert.False(GameRun.Shown(item + "#2/buy").GetComponent<UIButton>().isEnabled);
		GameRun.Until(() => false, 20);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 46011 "));
		UIManager.instance.CloseUIPanel("UI/Prefab/Common/ShowItemBuy");
		UIManager.instance.CloseUIPanel("UI/Prefab/Mall/ShopPanel");
	}
	[Fact]
	public void TradeWithAPlayerAddsGoodsLocksAcceptsAndTheGoodsMoveByTheReplies()
	{
		ToTown();
		// A chat row's player (13004) opens the interaction menu; its trade button invites him (41000),
		// and his acceptance (41005) opens the trade with the bag's unbound goods beside it.
		GameRun.Click("Map/birthPos/chatpart/btnChat");
		GameRun.Click(UI + "ChatPanel/ListParent/000/btnCheckPlayer");
		// The menu binds its buttons in its Start, the frame after it shows.
		Assert.True(GameRun.Until(() => GameRun.Shown(UI + "PlayerInteractionPanel/btnTrade") != null));
		GameRun.Until(() => false, 2);
		GameRun.Click(UI + "PlayerInteractionPanel/btnTrade");
		string trade = UI + "TradePanel/", bag = UI + "TradBackPanel/storage/slotgrid/template(Clone)";
		Assert.True(GameRun.Until(() => GameRun.Label(trade + "TradeFrePlayName") == "Bram"));
		Assert.Contains("recv 41000 TransactionRequestReq {\"player_id\":2002}", GameRun.Printed());
		GameRun.Until(() => false, 5);

		// Four goods fill this side (41002 each; the reply shows his horn); a fifth is refused.
		GameRun.Click(bag + "/btnCusSlot");
		Assert.True(GameRun.Until(() => GameRun.Shown(trade + "IconList0/icon").GetComponent<UISprite>().spriteName == "207006"));
		for (int i = 2; i <= 5; i++) GameRun.Click(bag + "#" + i + "/btnCusSlot");
		Assert.Equal("Your side of the trade is full", GameRun.Label(UI + "Tip/txtTips"));
		Assert.True(GameRun.Until(() => System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 41002 ").Count == 4));
		Assert.Contains("recv 41002 TransactionGoods {\"id\":5003,\"gid\":1100102,\"num\":1,", GameRun.Printed());
		// The last one taken back (41010), then lock (41003 state 1); his lock shows the confirm.
		GameRun.Click(trade + "IconList7/commonItemSlot/btnSlot");
		Assert.Equal("null", GameRun.Shown(trade + "IconList7/icon").GetComponent<UISprite>().spriteName);
		GameRun.Click(trade + "LockBT");
		GameRun.Click(trade + "EnterObject");
		Assert.True(GameRun.Until(() => GameRun.Shown(trade + "IconList0") == null));
		Assert.Contains("recv 41010 TransactionCancelGoodsReq {\"postion\":3}", GameRun.Printed());
		Assert.Contains("recv 41003 TransactionRefreshStateResp {\"state\":2}", GameRun.Printed());
		// The finish (41011) closes it and the bag update moves the goods: the horn in, the great sword out.
		Assert.True(GameRun.Until(() => ItemManager.instance.BackpackList.Exists(e => e.miteminfo.id == 7001)));
		Assert.DoesNotContain(ItemManager.instance.BackpackList, e => e.miteminfo.id == 5003);

		// His invite (41006) as an instant message: accepting it (41001) opens the trade; closing cancels it (41004).
		Assert.True(GameRun.Until(() => GameRun.Shown(UI + "InstantMessageButton/btnOpenMsgPanel") != null));
		GameRun.Until(() => false, 5);
		GameRun.Click(UI + "InstantMessageButton/btnOpenMsgPanel");
		GameRun.Until(() => false, 5);
		GameRun.Click(UI + "InstantMessagePanel/messageContainer/grid/template(Clone)/btnAccept");
		Assert.True(GameRun.Until(() => GameRun.Label(trade + "TradeFrePlayName") == "Bram"));
		Assert.Contains("recv 41001 TransactionResponseReq {\"player_id\":2002,\"response\":1}", GameRun.Printed());
		GameRun.Until(() => false, 5);
		GameRun.Click(trade + "btnClose");
		Assert.True(GameRun.Until(() => System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 41004 ").Count == 2));
		Assert.Null(GameRun.Shown(trade + "LockBT"));

		// His next invite: the message panel's clear empties the list and clears the requests (41011).
		Assert.True(GameRun.Until(() => GameRun.Shown(UI + "InstantMessageButton/btnOpenMsgPanel") != null));
		GameRun.Until(() => false, 5);
		GameRun.Click(UI + "InstantMessageButton/btnOpenMsgPanel");
		Assert.True(GameRun.Until(() => GameRun.Shown(UI + "InstantMessagePanel/messageContainer/grid/template(Clone)") != null));
		GameRun.Click(UI + "InstantMessagePanel/btnClearList");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 41011 TransactionFinishResp")));
		Assert.Empty(InstantMessageManager.instance.messageList);
		Assert.Null(GameRun.Shown(UI + "InstantMessagePanel/messageContainer/grid/template(Clone)"));
	}
}
