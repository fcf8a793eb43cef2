// Character and items from the town against tests/data/items.json, through the game's own classes
// as the Player presses them: the backpack button's role panel and bag, the item tips and their
// buttons, the warehouse, the craft panel and the other item panels.
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class ItemsTests
{
	const string Script = "tests/data/items.json";
	const string Role = "Map/uiLayer/RolePanel_new/roleInfo/";
	const string Bag = "Map/uiLayer/BackPackPanel/nBackPackClone/BackPackClonePanel/";
	const string Tips = "Map/uiLayer/NewNoramlTips/";

	/// Closes a page opened from the bag, then the role panel and the bag.
	static void CloseFromBag(string page)
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel(page);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Role/RolePanel_new");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/BackPackPanel");
	}

	[Fact]
	public void RolePanelShowsTheEquipmentAndUnloadsOnceABoughtCellFreesTheFullBag()
	{
		GameRun.ToTown(Script);
		GameRun.Capture();
		// As the Player's input waits in the town (the scene's entry closes the panels opened before it).
		PlayerLoopHost.Frames(300);
		Assert.True(ManagerTemplate<ItemManager>.instance.EquipList.Exists(e => e.miteminfo.id == 6003));
		GameRun.Click("Map/birthPos/subMenuGroup/btnBackpack");
		Assert.True(GameRun.Until(() => GameRun.Label(Role + "slotHelmet/txtEquipName") == "helmet"));
		Assert.Equal("Aldric", GameRun.Label(Role + "txtNickName"));
		Assert.Equal("[808080]3/3", GameRun.Label(Bag + "txtStorageUsage"));

		// The bag is full: the helmet's unload button shows the hint and sends nothing.
		GameRun.Click(Role + "slotHelmet/btnSlot");
		GameRun.Click(Tips + "xx");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "背包已满"));

		// A locked cell's add button offers the cells; buying them reloads the bag with 4 cells.
		GameRun.Click(Bag + "fakestorage/grid/slot2/nAddCellBt");
		GameRun.Click(Bag + "AddCellPlace/btnBuyCell");
		Assert.True(GameRun.Until(() => GameRun.Label(Bag + "txtStorageUsage") == "[808080]3/5"));

		GameRun.Click(Role + "slotHelmet/btnSlot");
		GameRun.Click(Tips + "xx");
		Assert.True(GameRun.Until(() => GameRun.Label(Role + "slotHelmet/equLV") == ""
			&& ManagerTemplate<ItemManager>.instance.BackpackList.Exists(e => e.miteminfo.id == 6003)));
		string printed = GameRun.Printed();
		Assert.Equal(1, printed.Split("recv 15531 ").Length - 1);
		Assert.Contains("recv 15200 GoodsBuyCellReq {\"vip_cell\":1}", printed);
		Assert.Contains("recv 15531 GoodsUnloadEquipReq {\"id\":6003}", printed);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Role/RolePanel_new");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/BackPackPanel");
	}

	[Fact]
	public void BagQuickShopRecyclesTheChosenSwordButNothingWhenNoneIsChosen()
	{
		const string Shop = "Map/uiLayer/QuickShopPanel/nClone/QuickShopClonePanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/subMenuGroup/btnBackpack");
		GameRun.Click(Bag + "btnQuickShop");
		// Nothing chosen: nothing sent.
		GameRun.Click(Shop + "btnQuickSold");
		PlayerLoopHost.Frames(10);
		Assert.DoesNotContain("recv 15800 ", GameRun.Printed());

		// A bag good pressed while the quick shop shows goes into it, with what it yields (ResolvecfgTbl: 2 stones).
		GameRun.Click(Bag + "bStorage/grid/slot1/btnCusSlot");
		Assert.Equal("[00ff00]2", GameRun.Label(Shop + "storage/slotgrid/template(Clone)/numberLabel"));
		GameRun.Click(Shop + "btnQuickSold");
		Assert.True(GameRun.Until(() => GameRun.Label(Bag + "txtStorageUsage") == "[808080]2/3"));
		Assert.Equal(1, GameRun.Printed().Split("recv 15800 GoodsDecomposeReq {\"id\":[6002]}").Length - 1);
		CloseFromBag("UI/Prefab/BackPack/QuickShopPanel");
	}

	[Fact]
	public void APotionThatHealsTheHeroShowsItsGreenNumberCountedAsTheHurtNumbersAre()
	{
		// The hero enters with 60 of his 100 hp; the potion's use reply (15550) heals him to 100 (12004).
		var script = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(GameRun.Root, Script)).Replace("\"hp\": 100,", "\"hp\": 60,"));
		((Newtonsoft.Json.Linq.JArray)script["replies"]["15550"]).Add(Newtonsoft.Json.Linq.JObject.Parse(
			"{\"code\": 12004, \"body\": {\"obj_type\": 1, \"obj_id\": 1001, \"obj_cur_hp\": 100, \"obj_max_hp\": 100}}"));
		GameRun.ToTown(script.ToString());
		PlayerLoopHost.Frames(300);
		GameRun.Click("Map/birthPos/subMenuGroup/btnBackpack");
		GameRun.Click(Bag + "bStorage/grid/slot0/btnCusSlot");
		int counted = PlayerHurtAction.curHurtCount;
		GameRun.Click(Tips + "sy");
		// Its green number shows over the hero and counts once in the numbers shown, as a hurt number
		// does, for the number's tween end (NumberEffectView.onTweenFinished) takes one off.
		Assert.True(GameRun.Until(() => PlayerManager.heroVO.curHP == 100 && GameRun.Shown("Map Root/PlayerLayer/1001Player/NumberEffect") != null));
		Assert.Equal(counted + 1, PlayerHurtAction.curHurtCount);
		CloseFromBag("UI/Prefab/BackPack/BackPackPanel");
	}

	[Fact]
	public void BagOfANewLoginWithAllTenVipCellsAloneHearsTheQuickShopGreenToggle()
	{
		const string Shop = "Map/uiLayer/QuickShopPanel/nClone/QuickShopClonePanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Click("Map/birthPos/subMenuGroup/btnBackpack");
		Assert.True(GameRun.Until(() => GameRun.Label(Bag + "txtStorageUsage") == "[808080]3/3"));
		// Logged in again: the first town's bag is gone and no longer hears the one-key toggles.
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		// All ten VIP cells bought: the locked cells past the level row's two (level 20) are filled
		// without running past that row's list, so the bag's start goes on to hear the one-key toggles.
		ItemManager.backpackInfo.vip_cell = 10;
		GameRun.Click("Map/birthPos/subMenuGroup/btnBackpack");
		Assert.True(GameRun.Until(() => GameRun.Label(Bag + "txtStorageUsage") == "[808080]3/3"));
		GameRun.Click(Bag + "btnQuickShop");
		// The green toggle puts the green sword (ResolvecfgTbl: 2 stones) into the quick shop, once.
		GameRun.Click(Shop + "toggle2");
		Assert.Equal("[00ff00]2", GameRun.Label(Shop + "storage/slotgrid/template(Clone)/numberLabel"));
		CloseFromBag("UI/Prefab/BackPack/QuickShopPanel");
	}

	[Fact]
	public void WarehouseFromItsButtonTakesAGoodFromTheBagButNotIntoAFullBag()
	{
		const string Ware = "Map/uiLayer/WareHousePanel/nClone/WareHouseClonePanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#15/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(Ware + "txtUsage") == "1/2"));

		// The bag is full: the warehouse's good stays, with the hint.
		GameRun.Click(Ware + "storage/slotgrid/template(Clone)/btnCusSlot");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "背包已满"));

		// A bag good pressed while the warehouse is open goes into it.
		GameRun.Click(Bag + "bStorage/grid/slot0/btnCusSlot");
		Assert.True(GameRun.Until(() => GameRun.Label(Ware + "txtUsage") == "2/2"));
		string printed = GameRun.Printed();
		Assert.Contains("recv 15151 GoodsMoveBagToStoreReq {\"ids\":[6001]}", printed);
		Assert.DoesNotContain("recv 15152 ", printed);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Warehourse/WareHousePanel");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/BackPackPanel");
	}

	[Fact]
	public void CraftStrengthensAWornHelmetAfterBuyingAChanceUntilTheStonesRunOut()
	{
		const string Page = "Map/uiLayer/CraftPanel2/page3/CraftPage3_Strengthen/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#3/btnFunction");
		GameRun.Click("Map/uiLayer/CraftPanel2/pages/btnPage3");
		GameRun.Click(Page + "invStorage/grid/slot0/btnCusSlot");
		Assert.True(GameRun.Until(() => GameRun.Label(Page + "PreviewMeterialSlot/txtItemNum") == "[00ff00]1/1"));

		// No strengthen left: the chance is bought, then the helmet goes to +1 with the one stone.
		GameRun.Click(Page + "btnBuyChance");
		Assert.True(GameRun.Until(() => GameRun.Shown(Page + "txtStrengthenHint") != null));
		GameRun.Click(Page + "btnStrengthen");
		Assert.True(GameRun.Until(() => GameRun.Label(Page + "PreviewItemSlot/txtStrengthen") == "+1"));
		Assert.Equal("[ff0000]0/1", GameRun.Label(Page + "PreviewMeterialSlot/txtItemNum"));

		// Too few stones: the hint, and no second request.
		GameRun.Click(Page + "btnStrengthen");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "材料不足"));
		string printed = GameRun.Printed();
		Assert.Contains("recv 15555 GoodsBuyStrengthenNumReq {\"id\":6003,\"type\":0}", printed);
		Assert.Equal(1, printed.Split("recv 15554 GoodsStrengthenEquipReq {\"id\":6003,\"status\":0,\"type\":0}").Length - 1);

		// The bag's tab lists the bag's sword; the worn tab, pressed again, is on (it went off alone).
		GameRun.Click(Page + "btnBackpack");
		Assert.Equal("1100101", GameRun.Shown(Page + "invStorage/grid/slot0/icon").GetComponent<UISprite>().spriteName);
		Assert.False(GameRun.Shown(Page + "btnRole").GetComponent<UIToggle>().value);
		GameRun.Click(Page + "btnRole");
		Assert.True(GameRun.Shown(Page + "btnRole").GetComponent<UIToggle>().value);
		Assert.False(GameRun.Shown(Page + "btnBackpack").GetComponent<UIToggle>().value);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Craft/CraftPanel2");
	}

	[Fact]
	public void CraftDecomposesTheChosenSwordIntoStonesButNothingWhenNoneIsChosen()
	{
		const string Page = "Map/uiLayer/CraftPanel2/page1/CraftPage1_Decompose/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#3/btnFunction");
		GameRun.Click("Map/uiLayer/CraftPanel2/pages/btnPage1");
		// The sword (ResolvecfgTbl row: 2 stones for 10 bind coin) is chosen: the preview shows the stones.
		GameRun.Click(Page + "storage/slotgrid/template(Clone)/btnCusSlot");
		Assert.Equal("[00ff00]10", GameRun.Label(Page + "txtDecomposeCost"));
		Assert.Equal("[00ff00]2", GameRun.Label(Page + "previewStorage/slotgrid/template(Clone)/numberLabel"));
		GameRun.Click(Page + "btnStartDecompose");
		Assert.True(GameRun.Until(() => !ManagerTemplate<ItemManager>.instance.BackpackList.Exists(e => e.miteminfo.id == 6002)
			&& GameRun.Label(Page + "txtDecomposeCost") == ""));

		// Nothing chosen: no second request.
		GameRun.Click(Page + "btnStartDecompose");
		PlayerLoopHost.Frames(30);
		Assert.Equal(1, GameRun.Printed().Split("recv 15800 GoodsDecomposeReq {\"id\":[6002]}").Length - 1);
		Assert.Equal(1, GameRun.Printed().Split("recv 15800 ").Length - 1);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Craft/CraftPanel2");
	}

	[Fact]
	public void CraftDecomposePageTakesTheOutputTheServerHoldsAndRefusesAChoiceUntilThen()
	{
		const string Page = "Map/uiLayer/CraftPanel2/page1/CraftPage1_Decompose/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#3/btnFunction");
		// Each time the page is prepared it asks for the output held for the hero (15801); the second answer holds 2 stones.
		GameRun.Click("Map/uiLayer/CraftPanel2/pages/btnPage1");
		GameRun.Click("Map/uiLayer/CraftPanel2/pages/btnPage1");
		Assert.True(GameRun.Until(() => GameRun.Label(Page + "previewStorage/slotgrid/template(Clone)/numberLabel") == "[00ff00]2"));
		Assert.Equal("分解产出", GameRun.Label(Page + "txtPreviewStorageTitle"));

		// While it waits, a good chosen is refused with the hint and its tick goes off.
		GameRun.Click(Page + "storage/slotgrid/template(Clone)/btnCusSlot");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "请先领取分解产出"));
		Assert.False(GameRun.Shown(Page + "storage/slotgrid/template(Clone)/togDecomposeChoose").GetComponent<UIToggle>().value);

		// Taking it (15802): the stones come into the bag and the preview is cleared.
		GameRun.Click(Page + "btnTakeOutput");
		Assert.True(GameRun.Until(() => GameRun.Label(Page + "txtPreviewStorageTitle") == "分解预览"
			&& ManagerTemplate<ItemManager>.instance.SpecifyItemCount(301002) == 3));
		string printed = GameRun.Printed();
		Assert.Equal(2, printed.Split("recv 15801 GoodsDecomposeSelectReq").Length - 1);
		Assert.Equal(1, printed.Split("recv 15802 GoodsDecomposeGetReq").Length - 1);
		Assert.DoesNotContain("recv 15800 ", printed);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Craft/CraftPanel2");
	}

	[Fact]
	public void CraftComposesAPotionFromThreeStonesOnceTheBagHasRoomUntilTheStonesRunOut()
	{
		const string Page = "Map/uiLayer/CraftPanel2/page2/CraftPage2_Compose/";
		const string Menu = Page + "composeMenu/table/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#3/btnFunction");
		GameRun.Click("Map/uiLayer/CraftPanel2/pages/btnPage2");
		// The ComposecfgTbl recipe (3 stones make a potion) from its type and subtype.
		Assert.Equal("potions", GameRun.Label(Menu + "firstTmplet(Clone)/label"));
		GameRun.Click(Menu + "firstTmplet(Clone)");
		GameRun.Click(Menu + "secondTmplet(Clone)");
		GameRun.Click(Menu + "recipeTmplet(Clone)");
		Assert.Equal("[ff0000]1/3", GameRun.Label(Page + "meterialSlot1/txtItemNum"));

		// The bag is full: the hint, nothing sent.
		GameRun.Click(Page + "btnCompose");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "背包已满"));
		Assert.DoesNotContain("recv 15558 ", GameRun.Printed());

		// The sword decomposed into 2 more stones frees a cell: the potion is composed.
		GameRun.Click("Map/uiLayer/CraftPanel2/pages/btnPage1");
		GameRun.Click("Map/uiLayer/CraftPanel2/page1/CraftPage1_Decompose/storage/slotgrid/template(Clone)/btnCusSlot");
		GameRun.Click("Map/uiLayer/CraftPanel2/page1/CraftPage1_Decompose/btnStartDecompose");
		Assert.True(GameRun.Until(() => ManagerTemplate<ItemManager>.instance.SpecifyItemCount(301002) == 3));
		GameRun.Click("Map/uiLayer/CraftPanel2/pages/btnPage2");
		GameRun.Click(Menu + "firstTmplet(Clone)");
		GameRun.Click(Menu + "secondTmplet(Clone)");
		GameRun.Click(Menu + "recipeTmplet(Clone)");
		Assert.Equal("[00ff00]3/3", GameRun.Label(Page + "meterialSlot1/txtItemNum"));
		GameRun.Click(Page + "btnCompose");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "合成成功"
			&& ManagerTemplate<ItemManager>.instance.SpecifyItemCount(301002) == 0));

		// No stones left (the page is reset after the success effect): the hint, no second request.
		Assert.True(GameRun.Until(() => GameRun.Label(Page + "txtComposeCost") == ""));
		GameRun.Click(Menu + "recipeTmplet(Clone)");
		Assert.Equal("[ff0000]0/3", GameRun.Label(Page + "meterialSlot1/txtItemNum"));
		GameRun.Click(Page + "btnCompose");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "材料不足"));
		Assert.Equal(1, GameRun.Printed().Split("recv 15558 GoodsComposeGoodsReq {\"compose_id\":1,\"compose_num\":1}").Length - 1);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Craft/CraftPanel2");
	}

	[Fact]
	public void CraftEvolvesTheSwordWithAStoneButNotTheGreatSwordWithoutOne()
	{
		const string Page = "Map/uiLayer/CraftPanel2/page4/CraftPage4_Evolution/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#3/btnFunction");
		GameRun.Click("Map/uiLayer/CraftPanel2/pages/btnPage4");
		// The sword (GradualecfgTbl row 1: a stone and 10 bind coin make the great sword).
		GameRun.Click(Page + "storage/slotgrid/template(Clone)/btnCusSlot");
		Assert.Equal("[00ff00]1/1", GameRun.Label(Page + "costslot1/txtItemNum"));
		Assert.Equal("[00ff00]10", GameRun.Label(Page + "txtEvolutionCost"));
		GameRun.Click(Page + "btnEvolution");
		Assert.True(GameRun.Until(() => ManagerTemplate<ItemManager>.instance.BackpackList.Exists(e => e.miteminfo.goods_id == 1100102)));

		// The great sword wants a stone too, and none is left: the hint, no second request.
		GameRun.Click(Page + "storage/slotgrid/template(Clone)/btnCusSlot");
		Assert.Equal("[ff0000]0/1", GameRun.Label(Page + "costslot1/txtItemNum"));
		GameRun.Click(Page + "btnEvolution");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "材料不足"));
		Assert.Equal(1, GameRun.Printed().Split("recv 15805 GoodsGradualeGoodsReq {\"dest_id\":6002}").Length - 1);
		Assert.Equal(1, GameRun.Printed().Split("recv 15805 ").Length - 1);
		ManagerTemplate<UIManager>.instance.CloseTips();
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Craft/CraftPanel2");
	}

	[Fact]
	public void CraftTransfersTheBladesStrengthenToTheHelmetUntilTheStonesRunOut()
	{
		const string Page = "Map/uiLayer/CraftPanel2/page5/CraftPage5_Transfer/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#3/btnFunction");
		GameRun.Click("Map/uiLayer/CraftPanel2/pages/btnPage5");
		// The worn blade (+2) is the base; the helmet (+0) receives it (DataStrengthenExtendTbl: a stone, 80%).
		GameRun.Click(Page + "storage/slotgrid/template(Clone)/btnCusSlot");
		GameRun.Click(Page + "storage/slotgrid/template(Clone)/btnCusSlot");
		Assert.Equal("helmet[00ff00](Lv1)[-]", GameRun.Label(Page + "previewslot/txtItemName"));
		Assert.Equal("[00ff00]1", GameRun.Label(Page + "nCostMetiValueLabel"));
		GameRun.Click(Page + "btnTransfer");
		Assert.True(GameRun.Until(() => GameRun.Label(Page + "previewslot/txtStrengthen") == "+2"));
		// The page lists the goods again half a second after the bag's update.
		PlayerLoopHost.Frames(30);
		Assert.Equal("helmet+2", GameRun.Label(Page + "nTransferCompleteView/nNameLabel"));
		GameRun.Click(Page + "nTransferCompleteView/nConfirmBt");

		// The helmet back to the blade: the stone is spent, the hint and no second request.
		GameRun.Click(Page + "storage/slotgrid/template(Clone)/btnCusSlot");
		GameRun.Click(Page + "storage/slotgrid/template(Clone)/btnCusSlot");
		Assert.Equal("[ff0000]1", GameRun.Label(Page + "nCostMetiValueLabel"));
		GameRun.Click(Page + "btnTransfer");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "材料不足，无法传承."));
		Assert.Equal(1, GameRun.Printed().Split("recv 15570 EquipStrengthenExtendReq {\"extend_equip_id\":6008,\"equip_id\":6003,\"type\":0}").Length - 1);
		Assert.Equal(1, GameRun.Printed().Split("recv 15570 ").Length - 1);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Craft/CraftPanel2");
	}

	[Fact]
	public void CraftRefreshesTheBladesChosenPropertyWithTheSwordOnceOneIsChosenAndCancelsIt()
	{
		const string Page = "Map/uiLayer/CraftPanel2/page6/CraftPage6_Refresh/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#3/btnFunction");
		GameRun.Click("Map/uiLayer/CraftPanel2/pages/btnPage6");
		// The worn blade, then the bag's sword of its kind (DataReplaceTbl: 10 bind coin).
		GameRun.Click(Page + "storage/slotgrid/template(Clone)/btnCusSlot");
		GameRun.Click(Page + "storage/slotgrid/template(Clone)/btnCusSlot");
		Assert.Equal("[ffffff]Max attack8[-]", GameRun.Label(Page + "nFirstPropertyView/nItem(Clone)/nPropertyLabel"));
		Assert.Equal("[00ff00]10", GameRun.Label(Page + "nCostView/nItem(Clone)/nValuetxt"));

		// No property chosen: the hint, nothing sent.
		GameRun.Click(Page + "btnRefreshTransfer");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/Tip/txtTips") == "请选择对应的属性."));
		Assert.DoesNotContain("recv 15573 ", GameRun.Printed());

		// The first property: the reply's new value shows once the wheel stops; cancel asks to undo it.
		GameRun.Click(Page + "nFirstPropertyView/nItem(Clone)/nClickBt");
		GameRun.Click(Page + "btnRefreshTransfer");
		Assert.True(GameRun.Until(() => GameRun.Label(Page + "nCompleteView/nLastPropertyLabel") == "[00ff00]Max attack +12"));
		Assert.Equal("[ffffff]Max attack +8", GameRun.Label(Page + "nCompleteView/nBeforePropertyLabel"));
		PlayerLoopHost.Frames(5);
		GameRun.Click(Page + "nCompleteView/nCancelBt");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 15574 EquipReplaceRenewReq {\"equip\":6008}")));
		Assert.Contains("recv 15573 EquipReplaceReq {\"equip_id\":6008,\"equip_rep_id\":6002,\"index\":1}", GameRun.Printed());
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Craft/CraftPanel2");
	}

	[Fact]
	public void BagTipsRefreshButtonOpensTheRefreshPageWithTheWornBladeAndTheBagsSword()
	{
		const string Page = "Map/uiLayer/CraftPanel2/page6/CraftPage6_Refresh/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/subMenuGroup/btnBackpack");
		// The bag's random sword, of the worn random blade's kind: its tips offer 洗炼 (xl).
		GameRun.Click(Bag + "bStorage/grid/slot1/btnCusSlot");
		GameRun.Click(Tips + "xl");
		Assert.True(GameRun.Until(() => GameRun.Label(Page + "nCostPropertyView/nItemNameLabel") == "sword[00ff00](Lv1)[-]"));
		Assert.Equal("blade[0096ff](Lv1)[-]", GameRun.Label(Page + "nFirstPropertyView/nItemNameLabel"));
		GameRun.Click(Page + "costType/btnTransfer");
		GameRun.Click(Page + "btnRefreshTransfer");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 15575 EquipAttrExtendReq {\"equip_id\":6002,\"child_equip_id\":6008}")));
		PlayerLoopHost.Frames(100);
		CloseFromBag("UI/Prefab/Craft/CraftPanel2");
	}

	[Fact]
	public void BagTipsComposeButtonOpensTheComposePageOnTheStonesRecipe()
	{
		const string Page = "Map/uiLayer/CraftPanel2/page2/CraftPage2_Compose/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Click("Map/birthPos/subMenuGroup/btnBackpack");
		// The stone's Goodscfg row names ComposecfgTbl recipe 1 (3 stones make a potion): its tips offer 合成 (hc).
		GameRun.Click(Bag + "bStorage/grid/slot2/btnCusSlot");
		GameRun.Click(Tips + "hc");
		Assert.True(GameRun.Until(() => GameRun.Label(Page + "meterialSlot1/txtItemNum") == "[ff0000]1/3"));
		Assert.Equal("potion", GameRun.Label(Page + "previewitemslot/txtItemName"));
		CloseFromBag("UI/Prefab/Craft/CraftPanel2");
	}

	[Fact]
	public void MedalFromItsButtonIsTakenAndUpgradedUntilTheGuildPointsFallShort()
	{
		const string Medal = "Map/uiLayer/MedalPanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#7/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(Medal + "firstPanel/btnGetMedal/label") == "领取勋章"));
		GameRun.Click(Medal + "firstPanel/btnGetMedal");
		Assert.True(GameRun.Until(() => GameRun.Label(Medal + "curLevel") == "[b]medal1[/b]"));
		GameRun.Click(Medal + "btnUpgrade");
		Assert.True(GameRun.Until(() => GameRun.Label(Medal + "curLevel") == "[b]medal2[/b]"));

		// medal3 asks for 10 guild points, the hero has none: no second request (the code's text hint, tips row 1, is the tips helper's).
		GameRun.Click(Medal + "btnUpgrade");
		PlayerLoopHost.Frames(30);
		string printed = GameRun.Printed();
		Assert.Contains("recv 15700 ", printed);
		Assert.Equal(1, printed.Split("recv 15701 GoodsMedalUpgradeReq {\"medal_id\":6006}").Length - 1);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Medal/MedalPanel");
	}

	[Fact]
	public void WakanFromItsButtonRisesALevelUntilTheWakanValueFallsShort()
	{
		const string Wakan = "Map/uiLayer/WakanPanel/mainPanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#6/btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(Wakan + "panel_talk/cur_wakanLV") == "1"));
		GameRun.Click(Wakan + "panel_talk/btn_wakanLV");
		GameRun.Click(Wakan + "panel_upgrade/Btn_ReqUpgradeLV");
		Assert.True(GameRun.Until(() => GameRun.Label(Wakan + "panel_upgrade/cur_wakanLV") == "2"));
		Assert.Equal("500", GameRun.Label(Wakan + "panel_upgrade/nextLV_wakanValue"));

		// Level 3 wants 500 wakan, the hero has 50: no second request (the text hint needs tips row 1).
		GameRun.Click(Wakan + "panel_upgrade/Btn_ReqUpgradeLV");
		PlayerLoopHost.Frames(30);
		Assert.Equal(1, GameRun.Printed().Split("recv 13050 ").Length - 1);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Wakan/WakanPanel");
	}
}
