// Trade and money through the game's own classes from the town against the Server stand-in with
// tests/data/trade.json: each job's panel opens as its button (or the NPC's dialogue) opens it, its
// actions reach the server decoded and the scripted replies change what the panel and the town show.
using UnityEngine;
using Xunit;

public class TradeTests
{
	const string Script = "tests/data/trade.json";
	const string UI = "Map/uiLayer/";

	static string Label(string path)
	{
		GameObject go = GameRun.Shown(path);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	/// The town as the start input reaches it, once the entry's newbie guide step (which closes the
	/// open panels) has been recorded.
	static void ToTown()
	{
		GameRun.Capture();
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 13080 PlayerNewRecordReq")));
		GameRun.Until(() => false, 5);
		GameRun.Capture();
	}

	[Fact]
	public void NpcShopListsTheConfigGoodsBuysOneAndRefusesTooLittleMoney()
	{
		ToTown();
		// As the NPC dialogue's shop button does (NpcPanel.PushBT): the panel, then the shop's id.
		UIManager.instance.ShowUIPanel("UI/Prefab/Npc/ShopPanel", true, "", 0, null, 100);
		UIManager.instance.getPanel("UI/Prefab/Npc/ShopPanel").updateData(1010);
		string shop = UI + "ShopPanel/";
		Assert.True(GameRun.Until(() => Label(shop + "tempShopBT(Clone)/ItemNameUI") == "potion"));
		Assert.Equal("100", Label(shop + "tempShopBT(Clone)/jiaGeUI"));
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
}
