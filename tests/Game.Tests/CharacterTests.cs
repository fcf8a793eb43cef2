// The character panels reached from the town's function buttons against tests/data/character.json:
// each shows the state the server gives, one action's reply shows the new level, and one harmless
// mistake shows the code's own hint and sends nothing.
using System.Text.RegularExpressions;
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class CharacterTests
{
	const string Script = "tests/data/character.json";
	const string Buttons = "Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)";

	static int Count(string text, string line)
	{
		return Regex.Matches(text, Regex.Escape(line)).Count;
	}

	/// Presses a function button once its Start has bound the press.
	static void Press(string button)
	{
		Assert.True(GameRun.Until(() => GameRun.Shown(button) != null && GameRun.Shown(button).GetComponent<UIEventListener>() != null));
		GameRun.Click(button);
	}

	[Fact]
	public void MedalIsClaimedThenUpgradedOnce()
	{
		const string panel = "Map/uiLayer/MedalPanel/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		// As the Player's `frames 300`: the town's start closes the panels open until then.
		GameRun.Until(() => false, 300);
		Press(Buttons + "#7/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "firstPanel/btnGetMedal/label") == "领取勋章"));

		// No medal yet: the claim goes to the server, whose reply puts the first medal in the bag.
		GameRun.Click(panel + "firstPanel/btnGetMedal");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "curLevel") == "[b]bronze medal[/b]"));
		Assert.Equal("[b]silver medal[/b]", GameRun.Label(panel + "nextLevel"));
		Assert.Equal("[b]100", GameRun.Label(panel + "curGuildPoint"));

		GameRun.Click(panel + "btnUpgrade");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "curLevel") == "[b]silver medal[/b]"));
		Assert.Equal("[b][ff0000]1000[-][/b]\n", GameRun.Label(panel + "upgradePoint"));

		GameRun.Click(panel + "closeButton");
		string printed = GameRun.Printed();
		Assert.Contains("recv 15700 GoodsGetGuildMedalReq", printed);
		Assert.Equal(1, Count(printed, "recv 15701 GoodsMedalUpgradeReq {\"medal_id\":6001}"));
	}

	[Fact]
	public void MedalAtItsTopLevelReopensItsFirstPage()
	{
		const string panel = "Map/uiLayer/MedalPanel/";
		// The group's script with the gold medal (the top one) in the bag.
		var script = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, Script)));
		((Newtonsoft.Json.Linq.JArray)script["replies"]["15510"][0]["body"]["goods_list"]).Add(Newtonsoft.Json.Linq.JObject.Parse(
			"{\"id\":6003,\"location\":2,\"goods_id\":901003,\"total\":1,\"bind\":1}"));
		GameRun.ToTown(script.ToString());
		GameRun.Until(() => false, 300);
		Press(Buttons + "#7/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "firstPanel/btnGetMedal/label") == "升级勋章"));
		GameRun.Click(panel + "firstPanel/btnGetMedal");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "upgradePoint") == "最高级"));
		Assert.Null(GameRun.Shown(panel + "btnUpgrade"));

		// Opened again, its first page shows the button that leads to the medal (hidden on the top page).
		GameRun.Click(panel + "closeButton");
		Press(Buttons + "#7/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Shown(panel + "firstPanel/btnGetMedal") != null));
		GameRun.Click(panel + "firstPanel/btnGetMedal");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "curLevel") == "[b]gold medal[/b]"));
		GameRun.Click(panel + "closeButton");
	}

	[Fact]
	public void MeridiansRiseOnceWithTheServersNewMeridian()
	{
		const string panel = "Map/uiLayer/MeridiansPanel/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		// As the Player's `frames 300`: the town's start closes the panels open until then.
		GameRun.Until(() => false, 300);
		Press(Buttons + "#5/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "hasTxt") == "150[-]/100"));
		Assert.Equal("first meridian\nhp+10", GameRun.Label(panel + "mainpage/jb1"));

		GameRun.Click(panel + "btnTest");
		// The reply's meridian 2 and cultivation 50, after the 2 s rise effect.
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "hasTxt") == "[ff0000]50[-]/1000"));
		Assert.Equal("second meridian\nhp+20", GameRun.Label(panel + "mainpage/jb2"));
		GameRun.Click(panel + "btnClose");
		Assert.Contains("recv 13060 PlayerUpMeridiansReq", GameRun.Printed());
	}

	[Fact]
	public void MeridianPracticeIsOpenedThenPractisedOnce()
	{
		const string panel = "Map/uiLayer/MeridiansPanel/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		GameRun.Until(() => false, 300);
		Press(Buttons + "#5/btnFunction");
		// The 17000 reply's practice 10001 at level 0; each press's reply pushes 17000 with the new level.
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "baseTxt") == "0"));
		GameRun.Click(panel + "mainpage/btnPractice");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "baseTxt") == "1"));
		GameRun.Click(panel + "mainpage/mm1");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "baseTxt") == "2"));
		GameRun.Click(panel + "btnClose");
		string printed = GameRun.Printed();
		Assert.Contains("recv 17001 PracticeOpenReq {\"id\":10001}", printed);
		Assert.Contains("recv 17002 PracticeOpenReq {\"id\":10001}", printed);
	}

	[Fact]
	public void GemIsFedOnceAndALockedGemIsRefusedThenUnlockedAndSold()
	{
		const string panel = "Map/uiLayer/GemPanel/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		GameRun.Until(() => false, 300);
		Press(Buttons + "#4/btnFunction");
		// The worn ruby (15510 location 1) at level 1, the gem store's two rubies (location 3).
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "gemInfoView/txtExp") == "10/100"));
		Assert.Equal("+1", GameRun.Label(panel + "equip/slot1/itemlv"));

		GameRun.Click(panel + "gemInfoView/btnUpLV");
		// The locked ruby is refused with tip 223 and no request.
		GameRun.Click(panel + "gStorage/grid/slot1/btnGemStorageSlot");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "锁定的宝石不能吞噬"));
		GameRun.Click(panel + "gStorage/grid/slot0/btnGemStorageSlot");
		GameRun.Click(panel + "gemInfoView/btnEatGem");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "equip/slot1/itemlv") == "+2"));
		Assert.Equal("10/200", GameRun.Label(panel + "gemInfoView/txtExp"));
		// The locked ruby's tips offer the unlock (15560), whose reply clears its lock mark.
		GameRun.Click(panel + "gStorage/grid/slot1/btnGemStorageSlot");
		GameRun.Click("Map/uiLayer/NewNoramlTips/qxsd");
		Assert.True(GameRun.Until(() => GameRun.Shown(panel + "gStorage/grid/slot1/lockMark") == null));
		// The sell page: nothing chosen sends nothing; the unlocked ruby chosen is sold (15521),
		// and the reply's 15803 takes it from the gem store.
		const string shop = "Map/uiLayer/GemShopPanel/";
		GameRun.Click(panel + "btnSoldGem");
		Assert.True(GameRun.Until(() => GameRun.Shown(shop + "btnQuickSold") != null));
		GameRun.Click(shop + "btnQuickSold");
		GameRun.Click(panel + "gStorage/grid/slot1/btnGemStorageSlot");
		Assert.Equal("1", GameRun.Label(shop + "txtPrice"));
		GameRun.Click(shop + "btnQuickSold");
		Assert.True(GameRun.Until(() => GameRun.Label(shop + "txtPrice") == "0"));
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "gStorage/grid/slot1/txtGemName") == ""));
		// The sort (15532, the gem store's location 3) holds its button off until the store is rebuilt.
		GameRun.Click(panel + "btnSortStorage");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 15532 GoodsSortReq {\"location\":3}")));
		Assert.False(GameRun.Shown(panel + "btnSortStorage").GetComponent<UIButton>().isEnabled);
		GameRun.Click(panel + "btnClose");
		string printed = GameRun.Printed();
		Assert.Equal(1, Count(printed, "recv 15559 GoodsEatStoneReq {\"id\":7001,\"stone_list\":[{\"id\":7002,\"num\":2}]}"));
		Assert.Equal(1, Count(printed, "recv 15559"));
		Assert.Contains("recv 15560 GoodsStoneLockOperationReq {\"id\":7003}", printed);
		Assert.Equal(1, Count(printed, "recv 15521"));
		Assert.Contains("recv 15521 GoodsSellGoodsReq {\"sell_goods_list\":[{\"id\":7003,\"num\":1}]}", printed);
	}

	[Fact]
	public void TheWornGemIsUnloadedFromTheGemInfoView()
	{
		const string panel = "Map/uiLayer/GemPanel/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		GameRun.Until(() => false, 300);
		Press(Buttons + "#4/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "equip/slot1/itemname") == "ruby"));
		// UNLOAD_EQUIPMENT (15531): the reply's 15141 takes the ruby off its gem place.
		GameRun.Click(panel + "gemInfoView/btnUnload");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "equip/slot1/itemname") == ""));
		Assert.Equal(1, Count(GameRun.Printed(), "recv 15531 GoodsUnloadEquipReq {\"id\":7001}"));
	}

	[Fact]
	public void TheGemPanelShowsTheStoresColoursAndTheWornGemsServerProperties()
	{
		const string panel = "Map/uiLayer/GemPanel/";
		// The worn ruby (level 1) with a server property, max_def 20: 10 more power.
		string script = System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, Script))
			.Replace("\"id\": 7001,\n       \"location\": 11,", "\"id\": 7001,\n       \"property_list\": [{\"key\": 34, \"value\": 20}],\n       \"location\": 11,");
		GameRun.ToTown(script);
		GameRun.Capture();
		GameRun.Until(() => false, 300);
		Press(Buttons + "#4/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "gemInfoView/txtExp") == "10/100"));
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "gemInfoView/txtPower") == "12"));
		// The gem store's first ruby (location 1), with its colour sprite.
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "gStorage/grid/slot0/txtGemName") == "ruby"));
		Assert.True(GameRun.Until(() => GameRun.Shown(panel + "gStorage/grid/slot0/spGemColor") != null));
		GameRun.Click(panel + "btnClose");
	}

	[Fact]
	public void FashionIsActivatedDressedAndHidden()
	{
		const string panel = "Map/uiLayer/RoleComPanel/viewCon/cloneTmplet(Clone)#7/FashionPanel/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		GameRun.Until(() => false, 300);
		// The list (23002 with the map entry): the worn red robe, the blue robe not yet active.
		Press(Buttons + "#8/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "nItem(Clone)#2/itemName") == "blue robe"));
		Assert.Equal("5001", GameRun.Shown(panel + "dressedIcon_clothes").GetComponent<UISprite>().spriteName);
		GameRun.Click(panel + "nItem(Clone)#2");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "timeLabel") == "[dfd995]时限时间：[-]未激活"));

		// Not active: wearing it is refused with the code's hint and no request.
		GameRun.Click(panel + "btnWear");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "Activate the fashion before wearing it"));
		// Bought (ShowFashionBuy): forever for 50 gold is more than the hero's 20, 7 days for 10 is sent.
		GameRun.Click(panel + "btnActive");
		GameRun.Click("Map/uiLayer/ShowFashionBuy/item2");
		GameRun.Click("Map/uiLayer/ShowFashionBuy/btnBuy");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "元宝不足"));
		GameRun.Click("Map/uiLayer/ShowFashionBuy/item1");
		GameRun.Click("Map/uiLayer/ShowFashionBuy/btnBuy");
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "totalPower") == "100"));
		GameRun.Click(panel + "btnWear");
		Assert.True(GameRun.Until(() => GameRun.Shown(panel + "dressedIcon_clothes").GetComponent<UISprite>().spriteName == "5002"));
		GameRun.Click(panel + "showToggle");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 23004 FashionHiddenReq {\"hidden_status\":0}")));
		// The role view's close button (ROLE_SHOW_PANEL) closes the panel that holds it.
		GameRun.Click("Map/uiLayer/RoleComPanel/nRoleViewClone/RolePanel_new/btnClose");
		Assert.True(GameRun.Until(() => !UIManager.instance.isPanelShow("UI/Prefab/BackPack/RoleComPanel")));
		string printed = GameRun.Printed();
		Assert.Equal(1, Count(printed, "recv 23001"));
		Assert.Contains("recv 23001 FashionActiveReq {\"id\":5002,\"way\":2,\"day\":7,\"cost_way\":0}", printed);
		Assert.Equal(1, Count(printed, "recv 23003 DressFashionReq {\"id\":5002}"));
	}

	[Fact]
	public void RareWearIsPractisedOnceThenRefusedForTooFewFragments()
	{
		const string view = "Map/uiLayer/RoleComPanel/viewCon/cloneTmplet(Clone)#6/RareWearView/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		GameRun.Until(() => false, 300);
		// The server's armour (15562): the dragon armour at level 1, the hero's 150 fragments.
		Press(Buttons + "#9/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "nNeedSuipitxt") == "[00ff00]100[-]"));
		Assert.Equal("tiger armor", GameRun.Label(view + "nRareWearListView/nItem(Clone)#2/nNametxt"));
		Assert.Equal("150", GameRun.Label(view + "nCurrentSuipitxt"));

		Press(view + "nPraticeBt");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "nCurrentSuipitxt") == "50"));
		Assert.Equal("[e99201]神甲等级: [-][f3eeb4]2级[-][00ff00] → (3级)[-]", GameRun.Label(view + "nRareWearProperty/nLeveltxt"));
		// Level 3 wants 200 fragments: the code's hint and no request.
		GameRun.Click(view + "nPraticeBt");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "神甲碎片不足，无法升级."));
		UIManager.instance.CloseUIPanel("UI/Prefab/BackPack/RoleComPanel");
		Assert.Equal(1, Count(GameRun.Printed(), "recv 15563 GodArmorUpLevelReq {\"id\":1}"));
		Assert.Equal(1, Count(GameRun.Printed(), "recv 15563"));
	}

	[Fact]
	public void AnotherPlayerIsLookedAtFromTheRankings()
	{
		const string panel = "Map/uiLayer/CheckPlayerPanel/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		GameRun.Until(() => false, 300);
		Press("Map/birthPos/TopLeft1/grid/functionTemplate(Clone)#5/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/BillboardPanel/tempBt(Clone)/nName") == "Bram"));
		GameRun.Click("Map/uiLayer/BillboardPanel/tempBt(Clone)");
		// Bram's record (13004) and equipment (15511) from the server.
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "txtNickName") == "Bram"));
		Assert.Equal("3200", GameRun.Label(panel + "txtPower"));
		Assert.Equal("V2", GameRun.Label(panel + "txtVipLV"));
		Assert.True(GameRun.Until(() => GameRun.Label(panel + "slotWeapon/txtEquipName") == "sword"));
		Assert.Equal("helmet", GameRun.Label(panel + "slotHelmet/txtEquipName"));
		GameRun.Click(panel + "btnClose");
		string printed = GameRun.Printed();
		Assert.Contains("recv 13004 PlayerGetOtherPlayerInfoReq {\"id\":2002}", printed);
		Assert.Contains("recv 15511 GoodsOtherPlayerGoodsReq {\"id\":2002}", printed);
	}

	[Fact]
	public void RareWeaponIsPractisedOnceThenRefusedForTooFewFragments()
	{
		const string view = "Map/uiLayer/RareComPanel/weaponView/nRareProperty/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		GameRun.Until(() => false, 300);
		// The server's weapons (15564): the frost blade at level 1, the hero's 150 weapon fragments.
		Press(Buttons + "#10/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "nMoneyLabel") == "[00ff00]150/100"));
		Assert.Equal("[b]frost blade", GameRun.Label("Map/uiLayer/RareComPanel/weaponView/nRareInfo/nNameLabel"));

		GameRun.Click(view + "nPraticeBt");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "nMoneyLabel") == "[ff0000]50/200"));
		Assert.Equal("2/10", GameRun.Label(view + "nSliderProcess"));
		// Level 3 wants 200 fragments: the code's hint and no request.
		GameRun.Click(view + "nPraticeBt");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "材料不足，无法升级."));
		UIManager.instance.CloseUIPanel("UI/Prefab/RareEquip/RareComPanel");
		Assert.Equal(1, Count(GameRun.Printed(), "recv 15566 GodWeaponUpReq {\"cfg_id\":1}"));
		Assert.Equal(1, Count(GameRun.Printed(), "recv 15566"));
	}

	[Fact]
	public void RareWeaponLevelLabelShowsTheSelectedWeapon()
	{
		const string view = "Map/uiLayer/RareComPanel/weaponView/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		GameRun.Until(() => false, 300);
		// The frost blade (level 1 of 3) is shown first; the fire spear after it is active too, at its top level.
		Press(Buttons + "#10/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "nRareProperty/nMoneyLabel") == "[00ff00]150/100"));
		Assert.Equal("[b]frost blade", GameRun.Label(view + "nRareInfo/nNameLabel"));
		Assert.Equal("[e99201]神兵等级: [-][f3eeb4]零阶一级[-][00ff00] → (零阶二级)[-]", GameRun.Label(view + "nRareProperty/nLevelLabel"));
		UIManager.instance.CloseUIPanel("UI/Prefab/RareEquip/RareComPanel");
	}

	[Fact]
	public void RareWeaponIsActivatedOnceTheWeaponBeforeItIsUp()
	{
		const string view = "Map/uiLayer/RareComPanel/weaponView/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		GameRun.Until(() => false, 300);
		Press(Buttons + "#10/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "nRareProperty/nPowerLabel") == "250"));
		// The storm bow wants the thunder axe at level 1: the code's hint and no request.
		GameRun.Click(view + "nRightBt");
		GameRun.Click(view + "nRightBt");
		GameRun.Click(view + "nRightBt");
		Assert.Equal("[b]storm bow", GameRun.Label(view + "nRareInfo/nNameLabel"));
		GameRun.Click(view + "nRareProperty/nActiveBt");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "材料不足，无法激活."));

		// The thunder axe wants the fire spear at level 1 and 100 bind coins, both there.
		GameRun.Click(view + "nLeftBt");
		Assert.Equal("fire spear: [00ff00]1/1[-]等级\n绑定金币: [00ff00]500/100[-]\n", GameRun.Label(view + "nRareProperty/nActiveConditionLabel"));
		GameRun.Click(view + "nRareProperty/nActiveBt");
		// The reply's weapons count the active thunder axe's power.
		Assert.True(GameRun.Until(() => GameRun.Label(view + "nRareProperty/nPowerLabel") == "430"));
		UIManager.instance.CloseUIPanel("UI/Prefab/RareEquip/RareComPanel");
		Assert.Equal(1, Count(GameRun.Printed(), "recv 15565 GodWeaponActReq {\"cfg_id\":3}"));
		Assert.Equal(1, Count(GameRun.Printed(), "recv 15565"));
	}

	[Fact]
	public void RareWeaponAtItsTopLevelIsRefreshedWithAChosenCostThenKept()
	{
		const string view = "Map/uiLayer/RareComPanel/refreshView/nRareInfoView/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		GameRun.Until(() => false, 300);
		Press(Buttons + "#10/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/RareComPanel/weaponView/nRareProperty/nPowerLabel") == "250"));
		// The fire spear is at its top level: its button leads to the refresh view, which asks for 15569.
		GameRun.Click("Map/uiLayer/RareComPanel/weaponView/nRightBt");
		GameRun.Click("Map/uiLayer/RareComPanel/weaponView/nRareProperty/nGotoRefreshPanelBt");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "nItem(Clone)#2/nCurrentLabel") == "Max attack  15"));
		Assert.Equal("fire spear", GameRun.Label("Map/uiLayer/RareComPanel/refreshView/nRareListView/nItem(Clone)#2/nNametxt"));
		Assert.Equal("[00ff00]2/1", GameRun.Label(view + "nRareRefreshMode/nCGCostNumtxt"));

		// No cost chosen: the code's hint and no request.
		GameRun.Click(view + "nRareRefreshMode/nRefreshBt");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "请先选择刷新消耗材料."));
		GameRun.Click(view + "nRareRefreshMode/nItem0/nTogglebt");
		GameRun.Click(view + "nRareRefreshMode/nRefreshBt");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "nItem(Clone)#2/nRefreshLabel") == "[00ff00]+3[-]"));
		Assert.Equal("[ff0000]-5[-]", GameRun.Label(view + "nItem(Clone)/nRefreshLabel"));
		GameRun.Click(view + "nRareRefreshMode/nKeepBt");
		Assert.True(GameRun.Until(() => GameRun.Label(view + "nItem(Clone)#2/nCurrentLabel") == "Max attack  18"));
		Assert.Null(GameRun.Shown(view + "nRareRefreshMode/nKeepBt"));
		UIManager.instance.CloseUIPanel("UI/Prefab/RareEquip/RareComPanel");
		string printed = GameRun.Printed();
		Assert.Equal(1, Count(printed, "recv 15567 GodWeaponPracReq {\"cfg_id\":2,\"type\":0}"));
		Assert.Equal(1, Count(printed, "recv 15567"));
		Assert.Contains("recv 15568 GodWeaponSaveReq {\"cfg_id\":2}", printed);
	}

	[Fact]
	public void ATitleClaimedThenShownRedrawsTheOpenPanel()
	{
		const string slayer = "Map/uiLayer/DesignNamePanel/nTempDesignBt(Clone)#2/";
		GameRun.ToTown(Script);
		GameRun.Capture();
		GameRun.Until(() => false, 300);
		Press(Buttons + "#16/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Shown(slayer + "nStateGetBt") != null));
		// Each reply (13106) redraws the panel while it stays open.
		GameRun.Click(slayer + "nStateGetBt");
		Assert.True(GameRun.Until(() => GameRun.Shown(slayer + "nStateShowBt") != null), "not redrawn after the claim");
		GameRun.Click(slayer + "nStateShowBt");
		Assert.True(GameRun.Until(() => GameRun.Shown(slayer + "nStateSpr") != null && GameRun.Shown(slayer + "nStateSpr").GetComponent<UISprite>().spriteName == "CH_BJ_04"), "not redrawn after the equip");
		UIManager.instance.CloseUIPanel("UI/Prefab/Reward/DesignNamePanel");
		Assert.Contains("recv 13105 EquipTitleReq {\"title_id\":2}", GameRun.Printed());
	}
}
