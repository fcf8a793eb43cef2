// People in the town through the game's own classes against the Server stand-in with
// tests/data/people.json: tips and notices, chat, friends, party, guild, rankings, instant messages.
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class PeopleTests
{
	const string Script = "tests/data/people.json";
	const string Ui = "Map/uiLayer/";

	static string Label(string path)
	{
		GameObject go = GameRun.Shown(path);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	[Fact]
	public void ATipByIdShowsItsRowsTextAndTheServersNoticeScrolls()
	{
		GameRun.ToTown(Script);
		GameRun.Capture();

		// The map entry's notice (tip 3907, a scrolling one) names its player from the reply.
		Assert.True(GameRun.Until(() => Label(Ui + "Mareen/textLabel") == "Bram reached level 2"));
		Assert.NotNull(GameRun.Shown(Ui + "Mareen/btnBlessing"));

		// Using a potion: the server's use reply raises tip 325 with the goods' name.
		ItemManager.UseItem(5001, 1);
		Assert.True(GameRun.Until(() => Label(Ui + "Tip/txtTips") == "Used potion"));
		Assert.Contains("recv 15550 GoodsUseGoodsReq {\"id\":5001,\"num\":1}", GameRun.Printed());
	}
}
