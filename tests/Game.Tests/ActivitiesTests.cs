// Activities as a player meets them in the town, through the game's own classes against the Server
// stand-in with tests/data/activities.json: the seven-day page and its rank data, the opened
// activities (20011), the grow gift, the accumulation rewards.
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class ActivitiesTests
{
	const string Script = "tests/data/activities.json";

	[Fact]
	public void SevenDayPageShowsTheDaysRowsAndServerDataAndAsksItsRank()
	{
		const string page = "Map/uiLayer/ActivityPanel/sevenDaysPage/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		GameRun.Capture();

		// The Activity button; day 1's title: its Activitycfg rewards and the 20000 reply's ranks.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#6/btnFunction");
		GameRun.Click(page + "titles/btnDay1");
		Assert.Equal("Level race", GameRun.Label(page + "txtActivityTitle"));
		Assert.Equal("[b]Rank 2-10", GameRun.Label(page + "RewardUnitGrid/RewardUnitTemplate(Clone)#2/txtRewardRequire"));
		Assert.Equal("stone", GameRun.Label(page + "RewardUnitGrid/RewardUnitTemplate(Clone)/slot2/txtItemName"));
		Assert.Equal("First: Bertram", GameRun.Label(page + "txtFirstRankName"));
		Assert.Equal("My rank: 3", GameRun.Label(page + "txtMyRank"));

		// The rank button asks day 1's ranking (20003); the popup shows its rows on one page, so
		// the next page stays on it.
		GameRun.Click(page + "btnActivityRank");
		Assert.True(GameRun.Until(() => GameRun.Label(page + "activityrank/txtPage") == "1/1"));
		Assert.Contains("recv 20003 ActiveGetRankDataReq {\"type\":1}", GameRun.Printed());
		Assert.StartsWith("1. Bertram Level 45\n2. Cedric Level 40", GameRun.Label(page + "activityrank/txtRankInfo"));
		GameRun.Click(page + "activityrank/btnNextPage");
		Assert.Equal("1/1", GameRun.Label(page + "activityrank/txtPage"));
		GameRun.Click("Map/uiLayer/ActivityPanel/btnClose");
	}

	[Fact]
	public void OpenedActivitiesTabShowsEachActivityOfTheServerAndItsRanking()
	{
		const string panel = "Map/uiLayer/OpenServiceComPanel/viewCon/cloneTmplet(Clone)/OpenServicePanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100);
		GameRun.Capture();
		// The town's entry asks 20011 once per process (the start test's run took it): asked again
		// as the entry asks it.
		NewActivityManager.instance.GetOpenInfo(0);
		Assert.True(GameRun.Until(() => NewActivityManager.instance.openserviceResp != null));

		// The Festival button opens the events hub; its first tab (shown as the entry's 20011 came)
		// asks again (20011, id 1001) and makes a toggle per opened activity, the last one chosen.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#8/btnFunction");
		GameRun.Click("Map/uiLayer/OpenServiceComPanel/btnGrid/btnTmplet(Clone)");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "nPageClone/OpenServicePage/nMyRank") == "[ff0000]未上榜[-]"));
		Assert.Contains("recv 20011 GetOpenActivityReq {\"id\":1001}", GameRun.Printed());
		Assert.Equal("Level race", GameRun.Label(panel + "toggles/nToggleClone(Clone)/desc1"));

		// The first activity: the player's rank and level, the reward rows of its config row, and
		// the ranking popup with the reply's players.
		GameRun.Click(panel + "toggles/nToggleClone(Clone)");
		Assert.Equal("[00ff00]3名[-]", GameRun.Label(panel + "nPageClone/OpenServicePage/nMyRank"));
		Assert.Equal("[00ff00]30级[-]", GameRun.Label(panel + "nPageClone/OpenServicePage/nMyPower"));
		Assert.Equal("Rank 2-10", GameRun.Label(panel + "nPageClone/OpenServicePage/nItem(Clone)#2/txtDesc"));
		GameRun.Click(panel + "nPageClone/OpenServicePage/nCheckRank");
		Assert.Equal("Cedric", GameRun.Label(panel + "nPageClone/OpenServicePage/nRankClone/OpenServiceRank/nItem(Clone)#2/txtName"));

		// Its top-up button opens the shop panel on the opening sale, shop 4 of the login's shop list (46024).
		GameRun.Click(panel + "nPageClone/OpenServicePage/nChargeBt");
		Assert.Equal("potion", GameRun.Label("Map/uiLayer/ShopComPanel/nShopView/nShopItem(Clone)/itemName"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Npc/ShopComPanel");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel");
	}

	[Fact]
	public void OpenedActivitiesPageHidesTheRewardRowsTheNextActivityLacks()
	{
		const string page = "Map/uiLayer/OpenServiceComPanel/viewCon/cloneTmplet(Clone)/OpenServicePanel/nPageClone/OpenServicePage/";
		const string toggles = "Map/uiLayer/OpenServiceComPanel/viewCon/cloneTmplet(Clone)/OpenServicePanel/toggles/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100);
		NewActivityManager.instance.GetOpenInfo(0);
		Assert.True(GameRun.Until(() => NewActivityManager.instance.openserviceResp != null));
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#8/btnFunction");
		GameRun.Click("Map/uiLayer/OpenServiceComPanel/btnGrid/btnTmplet(Clone)");
		// The level race has two reward rows, the power race one: back on it, the second row hides.
		GameRun.Click(toggles + "nToggleClone(Clone)");
		Assert.True(GameRun.Until(() => GameRun.Label(page + "nItem(Clone)#2/txtDesc") == "Rank 2-10"));
		GameRun.Click(toggles + "nToggleClone(Clone)#2");
		Assert.True(GameRun.Until(() => GameRun.Label(page + "nMyRank") == "[ff0000]未上榜[-]"));
		Assert.Null(GameRun.Shown(page + "nItem(Clone)#2"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel");
	}

	[Fact]
	public void GrowGiftTabTakesTheReadyGiftAndLeavesTheOneNotReached()
	{
		const string gifts = "Map/uiLayer/DailyActivityPanel/viewCon/cloneTmplet(Clone)#5/GrowUpPanel/poolItems/parent/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100);
		GameRun.Capture();

		// The daily activity button's grow gift tab: a row per gift of the 20014 record, by its
		// GrowGiftDataTbl row; the level 20 gift is not reached (state 0), so its button is off.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)/btnFunction");
		GameRun.Click("Map/uiLayer/DailyActivityPanel/btnGrid/btnTmplet(Clone)#5");
		Assert.True(GameRun.Until(() => GameRun.Label(gifts + "itemTemplate(Clone)/typeLabel") == "Level 10 gift"));
		Assert.Equal("stone", GameRun.Label(gifts + "itemTemplate(Clone)/poolReward/parent/rewardTemplate(Clone)#2/commonItemSlot/txtItemName"));
		Assert.False(GameRun.Shown(gifts + "itemTemplate(Clone)#2/getRewardBtn").GetComponent<UIButton>().isEnabled);

		// Taken: 20015 with the gift's type; the new record marks it taken and its row goes.
		GameRun.Click(gifts + "itemTemplate(Clone)/getRewardBtn");
		Assert.True(GameRun.Until(() => GameRun.Shown(gifts + "itemTemplate(Clone)") == null));
		Assert.Contains("recv 20015 GetGrowGiftReq {\"type\":1}", GameRun.Printed());
		Assert.Equal("Level 20 gift", GameRun.Label(gifts + "itemTemplate(Clone)#2/typeLabel"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/DailyActivity/DailyActivityPanel");
	}

	[Fact]
	public void TopUpTotalTabTakesAReachedRewardAndLeavesTheOneNotReached()
	{
		const string view = "Map/uiLayer/OpenServiceComPanel/viewCon/cloneTmplet(Clone)#7/AccumulativeRechargeAct/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100);
		GameRun.Capture();

		// The events hub's top-up total tab (shown by the 20016 record): the amount and a row per
		// reward of its RechargeConsumeActivityConfigTbl row; 500 is not reached, so its button is off.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#8/btnFunction");
		GameRun.Click("Map/uiLayer/OpenServiceComPanel/btnGrid/btnTmplet(Clone)#7");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "moneyLab") == "[00ff00]300[ffd200]元[-]"));
		Assert.Equal("Top up 500", GameRun.Label(view + "itemList/itemPrefab(Clone)#2/descLab"));
		Assert.False(GameRun.Shown(view + "itemList/itemPrefab(Clone)#2/getRewardBtn").GetComponent<UIButton>().isEnabled);

		// Taken: 20017 (its type and reward); the new record marks the reward taken.
		PlayerLoopHost.Frames(2); // the rows' own scripts start (and bind their buttons)
		GameRun.Click(view + "itemList/itemPrefab(Clone)/getRewardBtn");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "itemList/itemPrefab(Clone)/getRewardBtn/mLabel") == "已领取"));
		Assert.Contains("recv 20017 ExchangeAccumulationRewardReq {\"type\":2,\"reward_id\":1}", GameRun.Printed());
		Assert.DoesNotContain("\"reward_id\":2", GameRun.Printed());
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel");
	}

	[Fact]
	public void TopUpTotalTabsRechargeButtonReturnsToItsOwnTab()
	{
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100);

		// The tab's top-up button opens the recharge panel with the hub's tab of its page (named by the
		// page object, AccumulativeRechargeAct); the recharge panel's close brings the hub back on it.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#8/btnFunction");
		GameRun.Click("Map/uiLayer/OpenServiceComPanel/btnGrid/btnTmplet(Clone)#7");
		PlayerLoopHost.Frames(2); // the page's own script starts (and binds its button)
		GameRun.Click("Map/uiLayer/OpenServiceComPanel/viewCon/cloneTmplet(Clone)#7/AccumulativeRechargeAct/rechargeBtn");
		Assert.Equal("6", ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Recharge/RechargePanel").closeParam.funEx);
		GameRun.Click("Map/uiLayer/RechargePanel/btnClose");
		PlayerLoopHost.Frames(10);
		Assert.True(GameRun.Shown("Map/uiLayer/OpenServiceComPanel/btnGrid/btnTmplet(Clone)#7").GetComponent<UIToggle>().value);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel");
	}

	[Fact]
	public void FestivalSpendTotalTakesAReachedRewardAndSortsItLast()
	{
		const string view = "Map/uiLayer/OpenServiceComPanel/viewCon/cloneTmplet(Clone)#9/FestivalPanel/viewCon/cloneTmplet(Clone)#4/AccumulativeConsume/nNewActivity/NewAccumulativeActivity/itemList/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100);
		GameRun.Capture();

		// The hub's festival tab, its spend total page (OperateActivityConfigTbl row 4): a row per
		// reward by the 20024 record; 500 is not reached, so its button is off.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#8/btnFunction");
		GameRun.Click("Map/uiLayer/OpenServiceComPanel/btnGrid/btnTmplet(Clone)#9");
		GameRun.Click("Map/uiLayer/OpenServiceComPanel/viewCon/cloneTmplet(Clone)#9/FestivalPanel/btnGrid/4");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "itemPrefab(Clone)/descLab") == "Spend 100"));
		Assert.False(GameRun.Shown(view + "itemPrefab(Clone)#2/getRewardBtn").GetComponent<UIButton>().isEnabled);

		// Taken: 20026 (type, reward, activity); the new record sorts the taken reward last, marked.
		PlayerLoopHost.Frames(2); // the rows' own scripts start (and bind their buttons)
		GameRun.Click(view + "itemPrefab(Clone)/getRewardBtn");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "itemPrefab(Clone)/descLab") == "Spend 500"));
		Assert.Contains("recv 20026 AcumulativeConsumeRewardReq {\"type\":3,\"reward_id\":3,\"activity_id\":4}", GameRun.Printed());
		Assert.NotNull(GameRun.Shown(view + "itemPrefab(Clone)#2/nOverSpr"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel");
	}

	[Fact]
	public void WifiGiftShowsTheRecordsRewardsAndItsClaimClosesIt()
	{
		const string panel = "Map/uiLayer/WifiActivityPanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100);
		Assert.True(GameRun.Until(() => ActivityManager.instance.WifiActivityData != null));
		GameRun.Capture();

		// The Wifi function button (FuncCfg 42, function 46): the 13102 record's rewards.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#10/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "grid/RewardTemplate(Clone)#2/txtItemName") == "stone"));

		// The claim (on wifi, as the SDK stand-in reports): 13103, whose reply closes the panel.
		GameRun.Click(panel + "btnGetReward");
		Assert.True(GameRun.Until(() => GameRun.Shown("Map/uiLayer/WifiActivityPanel") == null));
		Assert.Contains("recv 13103 WifiRewardGetReq", GameRun.Printed());
		Assert.Null(ActivityManager.instance.WifiActivityData);
	}
}
