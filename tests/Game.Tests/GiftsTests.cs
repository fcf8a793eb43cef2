// Gifts through the game's own classes from the town against the Server stand-in with
// tests/data/gifts.json: the Gift function button opens the first top-up gift panel filled from the
// gift config rows, its claim reaches the server decoded and the replies mark the gift taken; the
// lucky draw's panel draws, exchanges points and takes an item out of its warehouse.
using UnityEngine;
using Xunit;

public class GiftsTests
{
	const string Script = "tests/data/gifts.json";
	const string UI = "Map/uiLayer/";

	static void ToTown()
	{
		GameRun.ToTownPastGuide(Script);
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

	[Fact]
	public void LuckyDrawDrawsExchangesAndTakesAnItemUntilTheBagIsFull()
	{
		ToTown();
		string lucky = "Map/birthPos/TopRight1/grid/functionTemplate(Clone)#9/btnFunction";
		GameRun.Click(lucky);
		Assert.True(GameRun.Until(() => GameRun.Label(UI + "MainPanel/cost2") == "[ff0000]5000[-]"));
		GameRun.Click(UI + "MainPanel/btnDraw1");
		Assert.True(GameRun.Until(() => GameRun.Label(UI + "Reward/grid/itemTemplate(Clone)#2/itemCP/commonItemSlot/txtItemName") == "stone"));
		Assert.Contains("recv 13065 PlayerLuckyReq {\"type\":1}", GameRun.Printed());

		GameRun.Click(UI + "MainPanel/btnExchange");
		Assert.True(GameRun.Until(() => GameRun.Label(UI + "PointsPanel/txtPoints") == "40"));
		GameRun.Click(UI + "PointsPanel/grid/rowTemplate(Clone)");
		Assert.True(GameRun.Until(() => GameRun.Label(UI + "PointsPanel/txtPoints") == "30"));
		Assert.Contains("recv 13066 PlayerLuckyExchangeReq {\"index\":1}", GameRun.Printed());

		GameRun.Click(lucky);
		GameRun.Click(UI + "MainPanel/btnBag");
		string slot = UI + "BagPanel/itemGrid/itemShow(Clone)/icon";
		Assert.True(GameRun.Until(() => GameRun.Shown(slot) != null));
		GameRun.Click(slot);
		Assert.True(GameRun.Until(() => GameRun.Shown(UI + "BagPanel/itemGrid/itemShow(Clone)#2") == null));
		Assert.Contains("recv 13073 PlayerLuckyGetReq {\"items\":[{\"type\":201001,\"num\":2}]}", GameRun.Printed());
		// The reply's last message (15510) fills the bag, after the warehouse's (13072) that the wait saw.
		Assert.True(GameRun.Until(() => ItemManager.instance.isBackpackFull()));
		GameRun.Click(slot);
		Assert.True(GameRun.Until(() => GameRun.Label(UI + "Tip/txtTips") == "背包已满"));
		GameRun.Until(() => false, 5);
		Assert.Equal(2, GameRun.Printed().Split("recv 13073").Length);
		UIManager.instance.CloseUIPanel("UI/Prefab/Lucky/BagPanel");
		UIManager.instance.CloseUIPanel("UI/Prefab/Lucky/Reward");
	}

	[Fact]
	public void AFailedLuckyDrawTipsAndShowsNoRewardPanel()
	{
		// The draw's reply (13065) with result 1: the draw failed.
		string script = System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, Script))
			.Replace("\"code\": 13065,\n        \"body\": {\n          \"result\": 0,", "\"code\": 13065,\n        \"body\": {\n          \"result\": 1,");
		GameRun.ToTownPastGuide(script);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/TopRight1/grid/functionTemplate(Clone)#9/btnFunction");
		GameRun.Click(UI + "MainPanel/btnDraw1");
		Assert.True(GameRun.Until(() => GameRun.Label(UI + "Tip/txtTips") == "摇奖失败"));
		Assert.Contains("recv 13065 PlayerLuckyReq {\"type\":1}", GameRun.Printed());
		// Past the reward panel's 0.2 s delay (LuckyMediator).
		Assert.False(GameRun.Until(() => GameRun.Shown(UI + "Reward") != null, 200));
	}

	[Fact]
	public void LuckyBagTakesAllItsItemsUntilTheBagIsFullAndGoesBack()
	{
		ToTown();
		GameRun.Click("Map/birthPos/TopRight1/grid/functionTemplate(Clone)#9/btnFunction");
		GameRun.Click(UI + "MainPanel/btnDraw1");
		GameRun.Click(UI + "MainPanel/btnBag");
		Assert.True(GameRun.Until(() => GameRun.Shown(UI + "BagPanel/itemGrid/itemShow(Clone)#2") != null));
		GameRun.Click(UI + "BagPanel/getAllButton");
		Assert.True(GameRun.Until(() => GameRun.Shown(UI + "BagPanel/itemGrid/itemShow(Clone)#2") == null));
		Assert.Contains("recv 13073 PlayerLuckyGetReq {\"items\":[{\"type\":201001,\"num\":2},{\"type\":301002,\"num\":1}]}", GameRun.Printed());
		Assert.True(GameRun.Until(() => ItemManager.instance.isBackpackFull()));
		GameRun.Click(UI + "BagPanel/getAllButton");
		Assert.True(GameRun.Until(() => GameRun.Label(UI + "Tip/txtTips") == "背包已满"));
		GameRun.Until(() => false, 5);
		Assert.Equal(2, GameRun.Printed().Split("recv 13073").Length);
		GameRun.Click(UI + "BagPanel/backToLucky");
		Assert.True(GameRun.Until(() => GameRun.Shown(UI + "BagPanel") == null));
		UIManager.instance.CloseUIPanel("UI/Prefab/Lucky/Reward");
	}

	[Fact]
	public void TheCardRedDotStaysOnTheCardTabOnceTheFirstTopUpTabIsGone()
	{
		// The first top-up gift taken (46004 state 2) and card 1's reward waiting (20009 reward_state 1).
		string script = System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, Script))
			.Replace("\"gift_id\": 10001,\n              \"state\": 1", "\"gift_id\": 10001,\n              \"state\": 2")
			.Replace("\"reward_num\": 100,\n              \"reward_state\": 0", "\"reward_num\": 100,\n              \"reward_state\": 1");
		GameRun.ToTownPastGuide(script);
		GameRun.Capture();
		// As a claim's reply opens it (GiftProxy): without the first top-up tab, every tab one up.
		UIManager.instance.ShowUIPanel("UI/Prefab/LastActivity/LastActivityComPanel", true, "0", 0, null, 100);
		UIButton card = null, rebate = null;
		System.Func<bool> tabs = () =>
		{
			GameObject p = GameRun.Shown(UI + "LastActivityComPanel");
			if (p == null) return false;
			foreach (UIButton b in p.GetComponentsInChildren<UIButton>())
			{
				if (b.mLabel.text == "年卡月卡") card = b;
				if (b.mLabel.text == "充值返利") rebate = b;
			}
			return card != null && rebate != null;
		};
		Assert.True(GameRun.Until(tabs));
		Assert.True(GameRun.Until(() => (int)card.hint.status == 1));
		Assert.Equal(0, (int)rebate.hint.status);
		// The recharge panel's year card tile chooses the card tab, not the one now at its old index.
		GameRun.Click("Map/birthPos/playerInfoMenuGroup/btnCharge");
		string tile = UI + "RechargePanel/items/parent/itemTemplate(Clone)";
		Assert.True(GameRun.Until(() => GameRun.Shown(tile) != null && GameRun.Shown(tile).GetComponent<UIEventListener>() != null));
		GameRun.Click(tile);
		Assert.True(GameRun.Until(() => tabs() && card.GetComponent<UIToggle>().value && card.gameObject.activeInHierarchy));
		Assert.False(rebate.GetComponent<UIToggle>().value);
		UIManager.instance.CloseUIPanel("UI/Prefab/LastActivity/LastActivityComPanel");
	}
}
