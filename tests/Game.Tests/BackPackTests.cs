// Backpack and equipment through the game's own classes against the Server stand-in with
// tests/data/bag.json: the goods lists that ItemManager asks for when the hero's record arrives fill
// the bag (names from the Goodscfg rows) and the bag panel shows them; BackPackCommand's use and equip
// cases reach the server decoded, whose scripted replies update the bag, the panel and the equipment.
// The bag's first opening from the town: a locked cell offers cells at its price, refused for too little money.
// Past the VIP level a locked cell shows the VIP hint and no buy button.
using System;
using System.IO;
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class BackPackTests
{
	const string Script = "tests/data/bag.json";
	const int Port = 7395;
	static bool serverStarted;

	static InvGameItem Bag(long id)
	{
		return ManagerTemplate<ItemManager>.instance.BackpackList.Find(e => e.miteminfo.id == id);
	}

	static GameObject BagPanel()
	{
		var view = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/BackPackPanel");
		return view == null ? null : view.GetComponentInChildren<BackPackPanel>().gameObject;
	}

	static GameObject Slot(int i)
	{
		return BagPanel() == null ? null : Find(BagPanel(), "bStorage/grid/slot" + i);
	}

	static GameObject Find(GameObject root, string path)
	{
		Transform t = root == null ? null : root.transform.Find(path);
		return t == null ? null : t.gameObject;
	}

	static string Label(GameObject root, string path)
	{
		GameObject go = Find(root, path);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	[Fact]
	public void BagFromTheServerThenUseAndEquipUpdateIt()
	{
		GameRun.Boot();
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out, server = TextWriter.Synchronized(log);
		Console.SetOut(server);
		if (!serverStarted)
		{
			GameRun.StartServer(Script);
			serverStarted = true;
		}
		try
		{
			// The feature modules (BackPackModule among them) as SceneState starts them on entering the game.
			if (Facade.Instance.RetrieveProxy(BackPackProxy.NAME) == null) ModuleManager.instance.InitAdditionalModule();
			SocketManager.instance.Init();
			SocketManager.instance.Connect("127.0.0.1", Port);
			Assert.True(GameRun.Until(() => SocketManager.instance.IsConnected));

			// What PlayerManager raises when the hero's record arrives: ItemManager asks for its goods lists.
			EventManager.instance.DispatchEvent(EventManager.instance, "GET_HERO_INFO");
			Assert.True(GameRun.Until(() => Bag(5001) != null && Bag(5002) != null));
			Assert.Equal("potion", Bag(5001).itemcfg.goodsName);
			Assert.Equal(5, Bag(5001).miteminfo.total);
			Assert.Equal("sword", Bag(5002).itemcfg.goodsName);
			Assert.Equal(24, ItemManager.backpackInfo.max_cell);

			// The main UI's backpack button sends BACKPACK_SHOW_PANEL; the panel shows the bag's goods.
			Facade.Instance.SendNotification(BackPackNotes.BACKPACK_SHOW_PANEL);
			Assert.True(GameRun.Until(() => Slot(0) != null && Label(Slot(0), "numberLabel") == "[00ff00]5"));
			Assert.Equal("[808080]2/24", Label(BagPanel(), "txtStorageUsage"));

			// BackPackCommand's use case (the potion tip's use button sends the same request); the reply leaves 4.
			Facade.Instance.SendNotification(BackPackCommand.NAME, new GoodsUseGoodsReq { id = 5001, num = 1 }, BackPackNotes.BACKPACK_USE_ITEM);
			Assert.True(GameRun.Until(() => Bag(5001) != null && Bag(5001).miteminfo.total == 4));
			Assert.True(GameRun.Until(() => Label(Slot(0), "numberLabel") == "[00ff00]4"));

			// BackPackCommand's equip case; the reply moves the sword from the bag to the equipment.
			Facade.Instance.SendNotification(BackPackCommand.NAME, new GoodsLoadEquipReq { id = 5002 }, BackPackNotes.EQUIP_ITEM);
			Assert.True(GameRun.Until(() => Bag(5002) == null && ManagerTemplate<ItemManager>.instance.EquipList.Exists(e => e.miteminfo.id == 5002)));
			Assert.Equal(1, ItemManager.backpackInfo.use_cell);
			ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/BackPackPanel");

			string printed;
			lock (server) printed = log.ToString();
			Assert.Contains("recv 15510 GoodsPlayerGoodsReq {\"location\":4}", printed);
			Assert.Contains("recv 15550 GoodsUseGoodsReq {\"id\":5001,\"num\":1}", printed);
			Assert.Contains("recv 15530 GoodsLoadEquipReq {\"id\":5002}", printed);
		}
		finally
		{
			Console.SetOut(stdout);
			SocketManager.instance.Close();
		}
	}

	[Fact]
	public void FirstOpenedBagsLockedCellShowsThePriceAndTooLittleMoneySendsNothing()
	{
		const string Bag = "Map/uiLayer/BackPackPanel/nBackPackClone/BackPackClonePanel/";
		// tests/data/items.json's hero (VIP 1, a bag of 3 cells) with 5 gold and 5 bind gold.
		string script = File.ReadAllText(Path.Combine(GameRun.Root, "tests/data/items.json"))
			.Replace("\"gold\": 1000", "\"gold\": 5").Replace("\"bind_gold\": 1000", "\"bind_gold\": 5");
		GameRun.ToTown(script);
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/subMenuGroup/btnBackpack");
		// The first cell to buy: its price from the Cellbuycfg row (10 bind gold), in red.
		GameRun.Click(Bag + "fakestorage/grid/slot3/nAddCellBt");
		Assert.Equal("Buy [00ff00]2[-] cells for [ff0000]10 bind gold?", GameRun.Label(Bag + "AddCellPlace/txtAddCellHint"));
		GameRun.Click(Bag + "AddCellPlace/btnBuyCell");
		Assert.True(GameRun.Until(() => GameRun.Shown("Map/uiLayer/JumpChargePanel") != null));
		PlayerLoopHost.Frames(10);
		Assert.DoesNotContain("recv 15200 ", GameRun.Printed());
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Common4/Panel/JumpChargePanel");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Role/RolePanel_new");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/BackPackPanel");
	}

	[Fact]
	public void LockedCellPastTheVipLevelShowsTheVipHintWithTheBuyButtonHidden()
	{
		const string Bag = "Map/uiLayer/BackPackPanel/nBackPackClone/BackPackClonePanel/";
		// tests/data/items.json's hero at VIP 0: the first cell already wants VIP 1.
		GameRun.ToTown(File.ReadAllText(Path.Combine(GameRun.Root, "tests/data/items.json")).Replace("\"vip\": 1", "\"vip\": 0"));
		PlayerLoopHost.Frames(300);
		GameRun.Capture();
		GameRun.Click("Map/birthPos/subMenuGroup/btnBackpack");
		GameRun.Click(Bag + "fakestorage/grid/slot3/nAddCellBt");
		Assert.True(GameRun.Until(() => GameRun.Label("Map/uiLayer/JumpVIPPanel/txtHint") == "Reach VIP [ff0000]1 to buy more cells"));
		Assert.False(BagPanel().GetComponent<BackPackPanel>().btnBuyCell.gameObject.activeInHierarchy);
		PlayerLoopHost.Frames(10);
		Assert.DoesNotContain("recv 15200 ", GameRun.Printed());
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Common4/Panel/JumpVIPPanel");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Role/RolePanel_new");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/BackPackPanel");
	}
}
