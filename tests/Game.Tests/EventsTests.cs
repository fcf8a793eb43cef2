// Events as a player meets them in the town, through the game's own classes against the Server
// stand-in with tests/data/events.json: daily rewards, settings, activities, exciting events and
// exchange, festival.
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class EventsTests
{
	const string Script = "tests/data/events.json";

	[Fact]
	public void SettingsPanelShowsTheSavedValuesAndKeepsAChangeInPlayerPrefs()
	{
		const string panel = "Map/uiLayer/SettingPanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		SettingManager.instance.soundData.MusicValue = 0.25f;

		// The town's settings button; the sliders show the saved values.
		GameRun.Click("Map/birthPos/btnSetting");
		Assert.True(GameRun.Until(() => GameRun.Shown(panel + "SysSettingView/SliderMusic") != null));
		Assert.Equal(0.25f, GameRun.Shown(panel + "SysSettingView/SliderMusic").GetComponent<UISlider>().value);

		// A drag on the music slider and a press on a display option are saved as PlayerPrefs.
		NGUIHost.Slide(GameRun.Shown(panel + "SysSettingView/SliderMusic"), 0.75f);
		GameRun.Click(panel + "PicSettingView/MaskGuildTog");
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("MusicValue"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsMaskGuild"));
		Assert.Contains("\"MusicValue\":\"f:0.75\"", System.IO.File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.json")));

		// The close button; opened again, the panel shows the changed values.
		GameRun.Click(panel + "BtnClose");
		Assert.Null(GameRun.Shown("Map/uiLayer/SettingPanel"));
		GameRun.Click("Map/birthPos/btnSetting");
		Assert.True(GameRun.Until(() => GameRun.Shown(panel + "SysSettingView/SliderMusic") != null));
		Assert.Equal(0.75f, GameRun.Shown(panel + "SysSettingView/SliderMusic").GetComponent<UISlider>().value);
		Assert.True(GameRun.Shown(panel + "PicSettingView/MaskGuildTog").GetComponent<UIToggle>().value);

		// The auto-attack page has a toggle per skill of the career's AutoAtkSkillCfg row; a press
		// keeps the skill for auto attack, a second clears it.
		GameRun.Click(panel + "AutoATKView/SkillTogsTable/110301");
		Assert.True(ManagerTemplate<PlayerManager>.instance.IsSetAsAutoATKSkill("110301"));
		GameRun.Click(panel + "AutoATKView/SkillTogsTable/110301");
		Assert.False(ManagerTemplate<PlayerManager>.instance.IsSetAsAutoATKSkill("110301"));
		// The potion limit is kept as it is slid, while the panel is open.
		NGUIHost.Slide(GameRun.Shown(panel + "AutoATKView/LimitHPSlider"), 0.5f);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("LimitHPValue"));

		// The exit button closes the panel and shows the engine's close plane; its cancel hides it
		// (with no login day of 1 to 29, which an earlier test's script may have left).
		DailyLoginGiftManager.instance.currentLoginDay = 0;
		GameRun.Click(panel + "SysSettingView/BtnExitGame");
		Assert.Null(GameRun.Shown("Map/uiLayer/SettingPanel"));
		GameRun.Click("Map/uiLayer/nShowClosePlane/BtnCancel");
		Assert.Null(GameRun.Shown("Map/uiLayer/nShowClosePlane"));

		// The new-role button asks for a role change; its reply (10007) brings back the role page.
		GameRun.Click("Map/birthPos/btnSetting");
		GameRun.Click(panel + "SysSettingView/BtnNewAvatar");
		Assert.True(GameRun.Until(() => GameRun.Shown("Login/uiLayer/LoginPanel/pageCreateChar") != null));
	}

	const string Festival = "Map/uiLayer/OpenServiceComPanel/viewCon/cloneTmplet(Clone)#9/FestivalPanel/";

	/// Opens the events hub with a TopRight2 function button and its festival tab, then the festival
	/// page named by its OperateActivityConfigTbl row's id.
	static void OpenFestivalPage(string button, string page)
	{
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)" + button + "/btnFunction");
		GameRun.Click("Map/uiLayer/OpenServiceComPanel/btnGrid/btnTmplet(Clone)#9");
		GameRun.Click(Festival + "btnGrid/" + page);
	}

	[Fact]
	public void FestivalPanelShowsItsActivitiesAndExchangesGoods()
	{
		const string exchange = Festival + "viewCon/cloneTmplet(Clone)#2/ExchangeAct/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100);
		GameRun.Capture();

		// The Festival button: a tab per running OperateActivityConfigTbl row; the exchange page
		// counts the bag's 5 potions against its recipes.
		OpenFestivalPage("#8", "2");
		Assert.Equal("online gift", GameRun.Label(Festival + "btnGrid/1/mLabel"));
		Assert.True(GameRun.Until(() => GameRun.Label(exchange + "nItem(Clone)/nWillNumLabel") == "[00ff00]可兑换:2个[-]"));
		Assert.Equal("sword", GameRun.Label(exchange + "nItem(Clone)#2/nWillNameLabel"));

		// An exchange: the reply's bag change leaves 3 potions and a stone.
		PlayerLoopHost.Frames(5); // the rows' own scripts start (and bind their buttons)
		GameRun.Click(exchange + "nItem(Clone)/nGetButton");
		Assert.True(GameRun.Until(() => GameRun.Label(exchange + "nItem(Clone)/nWillNumLabel") == "[00ff00]可兑换:1个[-]"));
		Assert.Contains("recv 15561 GoodsActivityComposeGoodsReq {\"compose_id\":1,\"compose_num\":1}", GameRun.Printed());

		// Two stones wanted, one owned: the code's tip, and nothing is sent.
		GameRun.Click(exchange + "nItem(Clone)#2/nGetButton");
		Assert.Equal("兑换材料不足，无法兑换.", GameRun.Label("Map/uiLayer/Tip/txtTips"));
		Assert.DoesNotContain("\"compose_id\":2", GameRun.Printed());
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel");
	}

	[Fact]
	public void FestivalShopListsTheDiscountsAndBuysATypedQuantity()
	{
		const string shop = Festival + "viewCon/cloneTmplet(Clone)#3/FestivalShop/grid/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100);
		GameRun.Capture();

		// The shop's tab asks for mall page 9; a row per good at its discount.
		OpenFestivalPage("#8", "3");
		Assert.True(GameRun.Until(() => GameRun.Label(shop + "festivalPrefab(Clone)/txtRestCount") == "[00ff00]20"));
		Assert.Contains("recv 46000 MallShoplistReq {\"type\":9}", GameRun.Printed());
		Assert.Equal("8折", GameRun.Label(shop + "festivalPrefab(Clone)/dicountLabel"));
		PlayerLoopHost.Frames(5); // the rows' own scripts start (and bind their buttons)

		// The sword's 2500 gold is more than the hero's 1000: the dialog's tip, nothing sent.
		GameRun.Click(shop + "festivalPrefab(Clone)#2/btnBuy");
		GameRun.Click("Map/uiLayer/ShowItemBuy/buyButton");
		Assert.Equal("元宝不足", GameRun.Label("Map/uiLayer/Tip/txtTips"));
		Assert.DoesNotContain("recv 46001", GameRun.Printed());
		GameRun.Click("Map/uiLayer/ShowItemBuy/cancelButtion");

		// Three potions typed into the dialog (80 gold each) are bought; the reply's row has 17 left.
		GameRun.Click(shop + "festivalPrefab(Clone)/btnBuy");
		GameRun.Type("Map/uiLayer/ShowItemBuy/buyNum", "3");
		Assert.Equal("[ffff00]总价:240[-]", GameRun.Label("Map/uiLayer/ShowItemBuy/priceSum"));
		GameRun.Click("Map/uiLayer/ShowItemBuy/buyButton");
		Assert.True(GameRun.Until(() => GameRun.Label(shop + "festivalPrefab(Clone)/txtRestCount") == "[00ff00]17"));
		Assert.Contains("recv 46001 MallBuyshopReq {\"shopid\":901,\"number\":3,\"currency_no\":1}", GameRun.Printed());
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel");
	}

	[Fact]
	public void OnlineGiftShowsTheServersRewardAndTakesIt()
	{
		const string gift = Festival + "viewCon/cloneTmplet(Clone)/OnlineGift/";
		GameRun.Capture();
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100);
		// The online function (45, without the wifi one) has the entry ask the online record only.
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 13100 OnlineRewardInfoReq")));
		Assert.DoesNotContain("recv 13102", GameRun.Printed());

		// The OnlineGift button: the page asks 20022; reward 1 (its OperateActivityRewardConfigTbl row)
		// is due now.
		OpenFestivalPage("#9", "1");
		Assert.True(GameRun.Until(() => GameRun.Label(gift + "nTimeLable") == "点击领取"));
		Assert.Equal("Online 10 minutes", GameRun.Label(gift + "nDesLable"));
		Assert.Contains("recv 20022", GameRun.Printed());

		// Taken: the next 20022 names reward 2, half an hour away, and the button waits for it.
		GameRun.Click(gift + "nGetRewardBt");
		Assert.True(GameRun.Until(() => GameRun.Label(gift + "nDesLable") == "Online 30 minutes"));
		Assert.Contains("recv 20023 ActivityOnlineTimeRewardReq", GameRun.Printed());
		PlayerLoopHost.Frame();
		Assert.False(GameRun.Shown(gift + "nGetRewardBt").GetComponent<UIButton>().isEnabled);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel");
	}

	[Fact]
	public void OnlineRewardCountdownRunsToTheEndOfTheNextUnfinishedReward()
	{
		// The online record (13100): reward 1 taken, reward 2 not finished, ending an hour after the
		// script's clock (its heartbeat, 1699965000 s).
		var script = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, Script)));
		script["replies"]["13100"] = Newtonsoft.Json.Linq.JArray.Parse("[{\"code\": 13100, \"body\": {\"times\": 600, \"reward\": ["
			+ "{\"id\": 1, \"status\": 2, \"end_time\": 0}, {\"id\": 2, \"status\": 0, \"end_time\": 1699968600}]}}]");
		GameRun.ToTown(script.ToString());
		Assert.True(GameRun.Until(() => ActivityManager.instance.OnlineActivityData != null && ActivityManager.instance.OnlineActivityData.reward.Length == 2
			&& ActivityManager.instance.OnlineActivityData.reward[1].end_time == 1699968600
			&& System.Math.Abs(TimeManager.instance.CurServerTimeSec() - 1699965000) < 600));
		Assert.InRange(ActivityManager.instance.OnlineRewardCount.TotalMinutes, 50, 60);
	}

	[Fact]
	public void ExcitingPanelShowsTheDaysEventsAndTakesTheMeal()
	{
		const string panel = "Map/uiLayer/ExcitingActPanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100);
		GameRun.Capture();
		// The panel reads the server's time as it opens: a heartbeat of this script (12:30) has been answered.
		Assert.True(GameRun.Until(() => ManagerTemplate<TimeManager>.instance.CurServerTimeSec() / 3600 == 1699965000 / 3600));

		// The Exciting button: each event's row by the server's time (the heartbeat's 12:30, UTC
		// here) and rows; the meal is open, the world boss (20:00-21:00) not.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#7/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "nIng_chicken") == "[20ff00]已开启[-]"));
		Assert.Equal("20:00-21:00", GameRun.Label(panel + "startime_worldboss"));
		Assert.False(GameRun.Shown(panel + "nWorldBossTog").GetComponent<UIButton>().isEnabled);

		// The meal's tab and its button: 13200, and the button is spent.
		GameRun.Click(panel + "nChickenTog");
		GameRun.Click(panel + "clone_chicken/EatChicken/nEat");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 13200")));
		Assert.False(GameRun.Shown(panel + "clone_chicken/EatChicken/nEat").GetComponent<UIButton>().isEnabled);
		Assert.True(GameRun.Until(() => RewardManager.instance.nChickenInfo.timestamp == 1699965000));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/ExcitingAct/ExcitingActPanel");
	}

	[Fact]
	public void WeekTakePanelSignsInLateSignsTakesTheAwardAndSendsTheGiftCode()
	{
		const string panel = "Map/uiLayer/WeekTakePanel/";
		GameRun.ToTownPastGuide(Script);
		PlayerLoopHost.Frames(100);

		// The Reward button: the panel asks for the sign state; the server's day is Tuesday (2), so
		// Monday and Tuesday take a press, the later days none; the SignDataTbl awards wait.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#5/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 13061 PlayerSignStateReq") && GameRun.Label(panel + "txtDays") == "0"));
		Assert.Equal("签到1次可领取", GameRun.Label(panel + "award1/qiaoDaoNum"));
		Assert.False(GameRun.Shown(panel + "day3").GetComponent<UIButton>().isEnabled);

		// Today signs in, Monday is signed late; each reply's sign state counts the days.
		GameRun.Click(panel + "day2");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "txtDays") == "1"));
		Assert.Contains("recv 13062 PlayerSignReq", GameRun.Printed());
		GameRun.Click(panel + "day1");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "txtDays") == "2"));
		Assert.Contains("recv 13063 PlayerSignPastReq {\"day_of_week\":1}", GameRun.Printed());

		// The one-day award, then taken.
		GameRun.Click(panel + "award1");
		Assert.True(GameRun.Until(() => !GameRun.Shown(panel + "award1").GetComponent<UIImageButton>().isEnabled));
		Assert.Contains("recv 13064 PlayerSignAwardReq {\"day_count\":1}", GameRun.Printed());

		// An empty gift code: the hint, and nothing is sent; a typed one is sent.
		GameRun.Click(panel + "btnCdk");
		Assert.Equal("请输入激活码", GameRun.Label("Map/uiLayer/Tip/txtTips"));
		Assert.DoesNotContain("recv 13085", GameRun.Printed());
		GameRun.Type(panel + "inputCdk", "GIFT2023");
		GameRun.Click(panel + "btnCdk");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "Gift code accepted"));
		Assert.Contains("recv 13085 PlayerCdkeyReq {\"cdk\":\"GIFT2023\"}", GameRun.Printed());
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Reward/WeekTakePanel");
	}

	[Fact]
	public void RolesSecretaryButtonShowsThePowerFunctionsAndGoesToOne()
	{
		const string page = "Map/uiLayer/WeekTakePanel/miShu/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100);

		// The role panel's nMsBt opens the week panel on the secretary's type 2 (SecretaryDataTbl):
		// vitality (function 11, opened) and skills (function 3, not opened: its button is off).
		GameRun.Click("Map/birthPos/subMenuGroup/btnBackpack");
		Assert.True(GameRun.Until(() => GameRun.Shown("Map/uiLayer/RolePanel_new/roleInfo/nMsBt") != null));
		GameRun.Click("Map/uiLayer/RolePanel_new/roleInfo/nMsBt");
		Assert.True(GameRun.Until(() => GameRun.Label(page + "tempBt(Clone)/btnName") == "Vitality"));
		Assert.Equal("500", GameRun.Label(page + "nDec"));
		Assert.Equal("Opens at level 5", GameRun.Label(page + "tempBt(Clone)#2/nSta"));
		Assert.False(GameRun.Shown(page + "tempBt(Clone)#2/nBt").GetComponent<UIButton>().isEnabled);

		// The first type's tab, then its row goes to the task panel and closes the week panel.
		GameRun.Click(page + "navBtGrid/0");
		Assert.Equal("Tasks", GameRun.Label(page + "tempBt(Clone)/btnName"));
		GameRun.Click(page + "tempBt(Clone)/nBt");
		Assert.True(GameRun.Until(() => GameRun.Shown("Map/uiLayer/NewTaskPanel") != null));
		Assert.Null(GameRun.Shown("Map/uiLayer/WeekTakePanel"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Task/NewTaskPanel");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Role/RolePanel_new");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/BackPackPanel");
	}

	[Fact]
	public void ActivityButtonOpensTheActivitiesPanelWithItsPages()
	{
		const string panel = "Map/uiLayer/ActivityPanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)

		// TopRight2's Activity button (FuncCfg 38) opens the panel with its seven-days and sales pages.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#6/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Shown(panel + "sevenDaysPage/activityrank") != null));
		Assert.NotNull(GameRun.Shown(panel + "timeSalesPage"));

		// Its close button closes it.
		GameRun.Click(panel + "btnClose");
		Assert.Null(GameRun.Shown("Map/uiLayer/ActivityPanel"));
	}
}
