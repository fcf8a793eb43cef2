// Mounts and wings as a player meets them in the town, through the game's own classes against the
// Server stand-in with tests/data/mounts.json: mounts, mount equipment and soul, wings, myth shop,
// vitality.
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class MountsTests
{
	const string Script = "tests/data/mounts.json";

	/// Presses a function button until the panel it opens shows (the town may still be playing the
	/// opening of functions a script's 31001 adds to those an earlier start opened).
	static void Open(string button, string shown)
	{
		for (int i = 0; i < 10 && GameRun.Shown(shown) == null; i++)
		{
			GameRun.Click(button);
			GameRun.Until(() => GameRun.Shown(shown) != null, 150);
		}
		Assert.NotNull(GameRun.Shown(shown));
	}

	[Fact]
	public void MountPanelShowsTheServersMountThenRidesAndPractises()
	{
		const string ride = "Map/uiLayer/MountPanel/viewCon/cloneTmplet(Clone)/NewRidePanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		GameRun.Capture();

		// The Mount function button; the panel shows the mount of the 26000 reply by its Mountcfg row.
		Open("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#11/btnFunction", ride + "nRideProperty");
		Assert.True(GameRun.Until(() => GameRun.Label(ride + "nRideProperty/nSliderProcess") == "30/100"));
		Assert.Equal("grey horse", GameRun.Label(ride + "nRideProperty/nRideName"));
		Assert.True(GameRun.Until(() => MountManager.instance.MountInfo != null), "MountManager has no mount");

		// Ride: the reply's oper_type 1 leaves only the dismount button.
		GameRun.Click(ride + "nUpRideBT");
		Assert.True(GameRun.Until(() => GameRun.Shown(ride + "nUpRideBT") == null && GameRun.Shown(ride + "nDownRideBT") != null));
		Assert.Equal(1, MountManager.instance.MountInfo.oper_type);

		// Practise with bind gold: the progress of the next 26000 reply.
		GameRun.Click(ride + "nRideProperty/praticeRide/btClickup");
		Assert.True(GameRun.Until(() => GameRun.Label(ride + "nRideProperty/nSliderProcess") == "50/100"));

		// The one-key practice costs gold the hero has not: the code's tip, and nothing is sent.
		GameRun.Click(ride + "nRideProperty/praticeRide/btOnceclickup");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "元宝不足"));

		// Dismount: the second 26002 reply's oper_type 0 and look (12106, mount 0) hide the hero's PET.
		Assert.NotNull(GameRun.Shown("Map Root/PlayerLayer/1001Player/PET"));
		GameRun.Click(ride + "nDownRideBT");
		Assert.True(GameRun.Until(() => GameRun.Shown(ride + "nUpRideBT") != null && GameRun.Shown("Map Root/PlayerLayer/1001Player/PET") == null));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Mount/MountPanel");

		Assert.DoesNotContain("\"type\":1", GameRun.Printed());
		Assert.Contains("recv 26002 MountUpDownWillingReq {\"oper_type\":1}", GameRun.Printed());
		Assert.Contains("recv 26004 MountPracticeReq {\"type\":0,\"item\":299993}", GameRun.Printed());
		Assert.Contains("recv 26002 MountUpDownWillingReq {\"oper_type\":0}", GameRun.Printed());
	}

	[Fact]
	public void MountSkillTabShowsTheServersSkillLevelAndUpgradesIt()
	{
		const string skill = "Map/uiLayer/MountPanel/viewCon/cloneTmplet(Clone)#4/NewRideSkillPanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		GameRun.Capture();

		// The panel asks for the skill level (26005); its tab shows it by the DataMountSkill rows.
		Open("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#11/btnFunction", "Map/uiLayer/MountPanel/btnGrid");
		GameRun.Click("Map/uiLayer/MountPanel/btnGrid/btnTmplet(Clone)#4");
		Assert.True(GameRun.Until(() => GameRun.Label(skill + "nLv") == "一阶1级"));
		Assert.Equal("iron hoof", GameRun.Label(skill + "nSkillName"));
		Assert.Equal("[00ff00]50", GameRun.Label(skill + "nItemNumLab"));

		// Upgrade with bind coins (60 of the next level's 50): the reply's level 2 after its effect.
		GameRun.Click(skill + "nClickUp");
		Assert.True(GameRun.Until(() => GameRun.Label(skill + "nLv") == "一阶2级"));
		Assert.Equal("[ff0000]500", GameRun.Label(skill + "nItemNumLab"));

		// The next level costs 500: the code's tip, and nothing more is sent.
		GameRun.Click(skill + "nClickUp");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "你的绑定金币不足,无法升级"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Mount/MountPanel");

		Assert.Contains("recv 26005 QueryMountSkillReq", GameRun.Printed());
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 26006 MountSkillPracticeReq \\{\"type\":2\\}"));
	}

	[Fact]
	public void MountSkillTabSumsAStatTheSeedListLacksWithoutChangingTheTable()
	{
		const string skill = "Map/uiLayer/MountPanel/viewCon/cloneTmplet(Clone)#4/NewRideSkillPanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		// The warrior's rows with a stat that ClearDecPro does not seed (10, 20, 30 a level).
		var rows = MountManager.instance.nMountSkillTbl.data.FindAll(d => d.career == 100);
		var kept = rows.ConvertAll(d => d.showAttr);
		foreach (var d in rows)
			d.showAttr = new System.Collections.Generic.List<Config.MountSkillShowData> { new Config.MountSkillShowData { dec = "韧性", typeMin = d.showAttr[0].typeMin, typeMax = -1 } };
		try
		{
			Open("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#11/btnFunction", "Map/uiLayer/MountPanel/btnGrid");
			GameRun.Click("Map/uiLayer/MountPanel/btnGrid/btnTmplet(Clone)#4");
			Assert.True(GameRun.Until(() => GameRun.Label(skill + "nLv") == "一阶1级"));
			GameRun.Click(skill + "nClickUp");
			Assert.True(GameRun.Until(() => GameRun.Label(skill + "nLv") == "一阶2级"));
			Assert.Contains("韧性：[-][ffffb2]30[-]", GameRun.Label(skill + "nProLab"));

			// Another tab and back draws level 2 again: the same sum, and the first row is still 10.
			GameRun.Click("Map/uiLayer/MountPanel/btnGrid/btnTmplet(Clone)#2");
			GameRun.Click("Map/uiLayer/MountPanel/btnGrid/btnTmplet(Clone)#4");
			Assert.True(GameRun.Until(() => GameRun.Label(skill + "nLv") == "一阶2级"));
			Assert.Contains("韧性：[-][ffffb2]30[-]", GameRun.Label(skill + "nProLab"));
			Assert.Equal(10, rows[0].showAttr[0].typeMin);
			ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Mount/MountPanel");
		}
		finally
		{
			for (int i = 0; i < rows.Count; i++) rows[i].showAttr = kept[i];
		}
	}

	[Fact]
	public void MountSkillTabOfAMageShowsOnlyItsCareersRows()
	{
		const string skill = "Map/uiLayer/MountPanel/viewCon/cloneTmplet(Clone)#4/NewRideSkillPanel/";
		GameRun.ToTown(System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, Script)).Replace("\"career\": 100", "\"career\": 200"));
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)

		// Level 1 of the mage's rows; the slot of level 0 shows no row (the warrior's rows before them are not its).
		Open("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#11/btnFunction", "Map/uiLayer/MountPanel/btnGrid");
		GameRun.Click("Map/uiLayer/MountPanel/btnGrid/btnTmplet(Clone)#4");
		Assert.True(GameRun.Until(() => GameRun.Label(skill + "nLv") == "一阶1级"));
		Assert.Equal("ms1", GameRun.Shown(skill + "nTempRideSkillShow(Clone)#3/nSkillSpr").GetComponent<UISprite>().spriteName);
		Assert.Equal("xxxxxx", GameRun.Shown(skill + "nTempRideSkillShow(Clone)#2/nSkillSpr").GetComponent<UISprite>().spriteName);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Mount/MountPanel");
	}

	[Fact]
	public void VitalityTabShowsTheServersRowsAndTakesAReward()
	{
		const string tab = "Map/uiLayer/NewTaskPanel/panelZone/c1/NewVitalityPanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		GameRun.Capture();

		// The Vitality function button opens the task panel's vitality tab: a row per 13083 entry.
		Open("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#14/btnFunction", tab);
		Assert.True(GameRun.Until(() => GameRun.Label(tab + "nItem(Clone)#2/nLabel_0") == "Daily arena"));
		Assert.Equal("x1000", GameRun.Label(tab + "nItem(Clone)/nLabel_1"));
		// The row whose function is not open offers no button to press.
		Assert.False(GameRun.Shown(tab + "nItem(Clone)#2/taskBT_1").GetComponent<UIButton>().isEnabled);

		// The finished row's reward: the reply's data marks it taken, and the row goes.
		GameRun.Click(tab + "nItem(Clone)/taskBT_2");
		Assert.True(GameRun.Until(() => GameRun.Label(tab + "nItem(Clone)/nLabel_0") == "Daily arena"));
		Assert.Contains("recv 13084 PlayerLivenessRewardReq {\"index\":1}", GameRun.Printed());
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Task/NewTaskPanel");
	}

	[Fact]
	public void MountTrainTabShowsTheServersMountSoulsAndTrainsOne()
	{
		const string train = "Map/uiLayer/MountPanel/viewCon/cloneTmplet(Clone)#2/MountTrain/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		GameRun.Capture();

		// The train tab lists the career's Mountsoulcfg rows; the soul of the 26009 reply is open.
		Open("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#11/btnFunction", "Map/uiLayer/MountPanel/btnGrid");
		GameRun.Click("Map/uiLayer/MountPanel/btnGrid/btnTmplet(Clone)#2");
		Assert.True(GameRun.Until(() => GameRun.Label(train + "mountInfoView/txtProgress") == "20/100"));
		Assert.Equal("30级开启", GameRun.Label(train + "mountListView/gridCon/tplMountItem(Clone)#2/txtLimit"));

		// Train with 5 bind gold (26010 type 0): the reply's progress.
		GameRun.Click(train + "mountInfoView/btnTrain");
		Assert.True(GameRun.Until(() => GameRun.Label(train + "mountInfoView/txtProgress") == "30/100"));

		// The one-key train costs gold the hero has not: the code's tip, and nothing is sent.
		GameRun.Click(train + "mountInfoView/btnOneKeyTrain");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "元宝不足"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Mount/MountPanel");

		Assert.Contains("recv 26010 MountSoulPracticeReq {\"mount_id\":1,\"item\":299993,\"type\":0}", GameRun.Printed());
		Assert.DoesNotContain("\"type\":1}", GameRun.Printed());
	}

	[Fact]
	public void MountTrainTabsOneKeyCostSumsTheRoundsStillNeeded()
	{
		const string train = "Map/uiLayer/MountPanel/viewCon/cloneTmplet(Clone)#2/MountTrain/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)

		// Progress 20/100 at 10 a round is 8 rounds of 20 gold (the soul's Mountsoulcfg row).
		Open("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#11/btnFunction", "Map/uiLayer/MountPanel/btnGrid");
		GameRun.Click("Map/uiLayer/MountPanel/btnGrid/btnTmplet(Clone)#2");
		Assert.True(GameRun.Until(() => GameRun.Label(train + "mountInfoView/txtProgress") == "20/100"));
		Assert.Equal("160", GameRun.Label(train + "mountInfoView/txtOneKeyMateCount"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Mount/MountPanel");
	}

	[Fact]
	public void MountEquipTabEquipsAndTakesOffMountEquipment()
	{
		const string equip = "Map/uiLayer/MountPanel/viewCon/cloneTmplet(Clone)#3/NewMountEquipPanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		GameRun.Capture();

		// The equipment tab: the worn stirrup (15510 location 6) in slot 2, the bag's saddle, the power
		// and the attributes (its Goodscfg row's min and max by the Powercfg rows).
		Open("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#11/btnFunction", "Map/uiLayer/MountPanel/btnGrid");
		GameRun.Click("Map/uiLayer/MountPanel/btnGrid/btnTmplet(Clone)#3");
		Assert.True(GameRun.Until(() => GameRun.Shown(equip + "slots/s2/icon")?.GetComponent<UISprite>().spriteName == "1300201"));
		Assert.Equal("4", GameRun.Label(equip + "nPowertxt"));
		Assert.Equal("Attack", GameRun.Label(equip + "nProperty/grid/propertyTemplate(Clone)/txtTitle"));
		Assert.Equal("2-6", GameRun.Label(equip + "nProperty/grid/propertyTemplate(Clone)/txtValue"));
		PlayerLoopHost.Frames(2); // the slots' Start binds their buttons

		// Taking it off with the bag full: the code's tip, and nothing is sent.
		GameRun.Click(equip + "slots/s2/btnSlot");
		GameRun.Click("Map/uiLayer/NewNoramlTips/xx");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "背包已满"));
		Assert.DoesNotContain("recv 26008", GameRun.Printed());

		// Equip the saddle (26007, cell 1): the reply's 15145 puts it in slot 1 and the power grows.
		GameRun.Click(equip + "nStorage/slotgrid/template(Clone)/btnCusSlot");
		GameRun.Click("Map/uiLayer/NewNoramlTips/zb");
		Assert.True(GameRun.Until(() => GameRun.Label(equip + "nPowertxt") == "10"));
		Assert.Equal("1300101", GameRun.Shown(equip + "slots/s1/icon").GetComponent<UISprite>().spriteName);

		// The saddle left a cell free (the reply's 15140): the stirrup comes off (26008) to the bag, and the power drops.
		Assert.True(GameRun.Until(() => !ManagerTemplate<ItemManager>.instance.isBackpackFull()));
		GameRun.Click(equip + "slots/s2/btnSlot");
		GameRun.Click("Map/uiLayer/NewNoramlTips/xx");
		Assert.True(GameRun.Until(() => GameRun.Label(equip + "nPowertxt") == "6"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Mount/MountPanel");

		Assert.Contains("recv 26007 MountPutOnEquipReq {\"goods_id\":7001,\"mount_id\":1,\"cell\":1}", GameRun.Printed());
		Assert.Contains("recv 26008 MountTakeOffEquipReq {\"goods_id\":7002}", GameRun.Printed());
		Assert.Contains("recv 26009 QueryMountSoulReq", GameRun.Printed());
	}

	[Fact]
	public void WingPanelShowsTheServersWingsThenActivatesWearsUpgradesAndOnceUps()
	{
		const string wing = "Map/uiLayer/WingNewPanel/";
		const string up = "Map/uiLayer/WingUpgradePanel/";
		GameRun.Capture();
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		// The wings are asked for at init and again once the hero's record is in; the script answers the
		// second, so the list's badge reads the hero's money.
		Assert.Contains("recv 28001 WingQueryAllNewReq", GameRun.Printed());
		Assert.DoesNotContain("listener of 28001", GameRun.Printed());
		GameRun.Capture();

		// The Wing function button: a row per wing of the 28001 reply by its Wingcfgnew row.
		Open("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#12/btnFunction", wing + "winglist/grid/slot1/txtName");
		Assert.Equal("cloud wing", GameRun.Label(wing + "winglist/grid/slot0/txtName"));
		Assert.Equal("flame wing", GameRun.Label(wing + "winglist/grid/slot1/txtName"));
		Assert.Equal("20/25", GameRun.Label(wing + "winglist/grid/slot0/txtEXP"));

		// A row's choice shows its wing; the rows' choice marks are one toggle group.
		GameRun.Click(wing + "winglist/grid/slot1/btnChooseWing");
		Assert.Equal("[05e9da]flame wing", GameRun.Label(wing + "txtShowName"));
		Assert.False(GameRun.Shown(wing + "winglist/grid/slot0/togChooseWing").GetComponent<UIToggle>().value);

		// Activate the flame wing with bind gold (28000 type 2): the reply's 28002 turns the panel to upgrading.
		GameRun.Click(wing + "winglist/grid/slot1/btnActive");
		// The activate mode (togMode off) hides the upgrade's buttons, which would send 28003 for the unactive wing.
		Assert.True(GameRun.Until(() => GameRun.Shown(up + "btnUpgrade") == null));
		GameRun.Click(up + "btnBindGoldActive");
		Assert.True(GameRun.Until(() => GameRun.Label(up + "txtEXP") == "0/25"));
		GameRun.Click(up + "btnClose");

		// Wear it (28005): the reply's look marks its row worn.
		GameRun.Click(wing + "btnWare");
		Assert.True(GameRun.Until(() => GameRun.Shown(wing + "winglist/grid/slot1/MarkEquiped") != null));

		// Upgrade the cloud wing with its feather (type 6), then the free once-up of its full star.
		GameRun.Click(wing + "winglist/grid/slot0/btnUpgrade");
		Assert.True(GameRun.Until(() => GameRun.Label(up + "txtUpCost") == "1/1"));
		GameRun.Click(up + "btnUpgrade");
		Assert.True(GameRun.Until(() => GameRun.Label(up + "txtEXP") == "25/25"));
		GameRun.Click(up + "btnOnceUp");
		Assert.True(GameRun.Until(() => GameRun.Label(up + "txtEXP") == "0/25"));

		// No feather left and too little bind gold: the code's tip, and nothing is sent.
		GameRun.Click(up + "btnUpgrade");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "绑定元宝不足"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Common4/Panel/JumpChargePanel");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Wing/WingUpgradePanel");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Wing/WingNewPanel");

		Assert.Contains("recv 28000 WingActiveNewReq {\"cfg_id\":110002,\"active_type\":2}", GameRun.Printed());
		Assert.Contains("recv 28005 WingDressNewReq {\"cfg_id\":110002}", GameRun.Printed());
		Assert.Contains("recv 28006 WingStarNewReq {\"cfg_id\":110001}", GameRun.Printed());
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 28003 WingUpgradeReq \\{\"cfg_id\":110001,\"upgrade_type\":6\\}"));
		Assert.DoesNotContain("\"upgrade_type\":5", GameRun.Printed());
	}

	[Fact]
	public void WingPanelOffersToWearTheChosenActiveWingTheHeroDoesNotWear()
	{
		const string wing = "Map/uiLayer/WingNewPanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)

		// The hero does not wear the cloud wing (active): its choice offers to wear it and shows its
		// properties, and so does the panel opened again with it chosen.
		Open("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#12/btnFunction", wing + "winglist/grid/slot1/txtName");
		GameRun.Click(wing + "winglist/grid/slot0/btnChooseWing");
		Assert.NotNull(GameRun.Shown(wing + "btnWare"));
		Assert.NotNull(GameRun.Shown(wing + "WingProperty"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Wing/WingNewPanel");
		Open("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#12/btnFunction", wing + "winglist/grid/slot1/txtName");
		Assert.Equal("[05e9da]cloud wing", GameRun.Label(wing + "txtShowName"));
		Assert.NotNull(GameRun.Shown(wing + "btnWare"));
		Assert.NotNull(GameRun.Shown(wing + "WingProperty"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Wing/WingNewPanel");
	}

	[Fact]
	public void MythShopTabShowsTheServersGoodsThenBuysAndRefreshes()
	{
		const string shop = "Map/uiLayer/ShopPanel/";
		const string goods = shop + "pageScrollView/parent/itemTemplate(Clone)";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		GameRun.Capture();

		// The Myth function button opens the mall's myth tab: the goods of the 22000 reply, a free refresh.
		Open("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#13/btnFunction", goods + "#2/itemName");
		Assert.Equal("potion", GameRun.Label(goods + "/itemName"));
		Assert.Equal("40", GameRun.Label(goods + "/dPriceCP/Currency/value"));
		Assert.Equal("[00ff00]本次免费[-]", GameRun.Label(shop + "mythZone/freeLabel"));

		// Buy the potion (22003): the reply's 22000 marks it bought.
		GameRun.Click(goods + "/buy");
		GameRun.Click("Map/uiLayer/ShowItemBuy/buyButton");
		Assert.True(GameRun.Until(() => GameRun.Shown(goods + "/hasBuy") != null));

		// The horn costs gold the hero has not: the dialog's tip, and nothing is sent.
		GameRun.Click(goods + "#2/buy");
		GameRun.Click("Map/uiLayer/ShowItemBuy/buyButton");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "元宝不足"));
		GameRun.Click("Map/uiLayer/ShowItemBuy/cancelButtion");

		// The free refresh (22002): the reply's goods, and no free refresh left.
		GameRun.Click(shop + "mythZone/refreshButton");
		Assert.True(GameRun.Until(() => GameRun.Label(goods + "/itemName") == "horn"));
		Assert.True(GameRun.Until(() => GameRun.Label(shop + "mythZone/freeLabel") == ""));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Mall/ShopPanel");

		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 22003 MysteriousShopBuyReq"));
		Assert.Contains("recv 22003 MysteriousShopBuyReq {\"which_shopid\":1}", GameRun.Printed());
		Assert.Contains("recv 22002 MysteriousShopRefreshReq {\"refresh_way\":1}", GameRun.Printed());
	}
}
