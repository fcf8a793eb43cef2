// Backpack and equipment through the game's own classes against the Server stand-in with
// tests/data/bag.json: the goods lists that ItemManager asks for when the hero's info arrives fill
// the bag (names from the Goodscfg rows), and BackPackCommand's use and equip cases reach the server
// decoded, whose scripted replies update the bag and the equipment.
using System;
using System.IO;
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;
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

			// What PlayerManager raises when the hero's info arrives: ItemManager asks for its lists.
			EventManager.instance.DispatchEvent(EventManager.instance, "GET_HERO_INFO");
			Assert.True(GameRun.Until(() => Bag(5001) != null && Bag(5002) != null));
			Assert.Equal("potion", Bag(5001).itemcfg.goodsName);
			Assert.Equal(5, Bag(5001).miteminfo.total);
			Assert.Equal("sword", Bag(5002).itemcfg.goodsName);
			Assert.Equal(24, ItemManager.backpackInfo.max_cell);

			Facade.Instance.SendNotification(BackPackCommand.NAME, new GoodsUseGoodsReq { id = 5001, num = 1 }, BackPackNotes.BACKPACK_USE_ITEM);
			Assert.True(GameRun.Until(() => Bag(5001) != null && Bag(5001).miteminfo.total == 4));

			Facade.Instance.SendNotification(BackPackCommand.NAME, new GoodsLoadEquipReq { id = 5002 }, BackPackNotes.EQUIP_ITEM);
			Assert.True(GameRun.Until(() => Bag(5002) == null && ManagerTemplate<ItemManager>.instance.EquipList.Exists(e => e.miteminfo.id == 5002)));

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
}
