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

	static string Label(string path)
	{
		GameObject go = GameRun.Shown(path);
		return go == null ? null : go.GetComponent<UILabel>().text;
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
		Assert.True(GameRun.Until(() => Label(Role + "slotHelmet/txtEquipName") == "helmet"));
		Assert.Equal("Aldric", Label(Role + "txtNickName"));
		Assert.Equal("[808080]2/2", Label(Bag + "txtStorageUsage"));

		// The bag is full: the helmet's unload button shows the hint and sends nothing.
		GameRun.Click(Role + "slotHelmet/btnSlot");
		GameRun.Click(Tips + "xx");
		Assert.True(GameRun.Until(() => Label("Map/uiLayer/Tip/txtTips") == "背包已满"));

		// A locked cell's add button offers the cells; buying them reloads the bag with 4 cells.
		GameRun.Click(Bag + "fakestorage/grid/slot2/nAddCellBt");
		GameRun.Click(Bag + "btnBuyCell");
		Assert.True(GameRun.Until(() => Label(Bag + "txtStorageUsage") == "[808080]2/4"));

		GameRun.Click(Role + "slotHelmet/btnSlot");
		GameRun.Click(Tips + "xx");
		Assert.True(GameRun.Until(() => Label(Role + "slotHelmet/equLV") == ""
			&& ManagerTemplate<ItemManager>.instance.BackpackList.Exists(e => e.miteminfo.id == 6003)));
		string printed = GameRun.Printed();
		Assert.Equal(1, printed.Split("recv 15531 ").Length - 1);
		Assert.Contains("recv 15200 GoodsBuyCellReq {\"vip_cell\":1}", printed);
		Assert.Contains("recv 15531 GoodsUnloadEquipReq {\"id\":6003}", printed);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Role/RolePanel_new");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/BackPackPanel");
	}

	[Fact]
	public void WarehouseFromItsButtonTakesAGoodFromTheBagButNotIntoAFullBag()
	{
		const string Ware = "Map/uiLayer/WareHousePanel/nClone/WareHouseClonePanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#15/btnFunction");
		Assert.True(GameRun.Until(() => Label(Ware + "txtUsage") == "1/2"));

		// The bag is full: the warehouse's good stays, with the hint.
		GameRun.Click(Ware + "storage/slotgrid/template(Clone)/btnCusSlot");
		Assert.True(GameRun.Until(() => Label("Map/uiLayer/Tip/txtTips") == "背包已满"));

		// A bag good pressed while the warehouse is open goes into it.
		GameRun.Click(Bag + "bStorage/grid/slot0/btnCusSlot");
		Assert.True(GameRun.Until(() => Label(Ware + "txtUsage") == "2/2"));
		string printed = GameRun.Printed();
		Assert.Contains("recv 15151 GoodsMoveBagToStoreReq {\"ids\":[6001]}", printed);
		Assert.DoesNotContain("recv 15152 ", printed);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Warehourse/WareHousePanel");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/BackPackPanel");
	}
}
