// The town's function buttons as the player meets them: FunctionOpenController builds one button per
// FuncCfg row into the container of its FuncIndexCfg group's location, and shows those the server has
// opened (PanelOpenResp, tests/data/functions.json). A press opens the row's panel; a highlighted
// button (effect 1) tells the server it was used, whose answer (effect 2) turns the highlight off.
using System.IO;
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class FunctionButtonTests
{
	const string Script = "tests/data/functions.json";
	const string Bag = "Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)/";

	static GameObject Found(string path)
	{
		return PlayerLoopHost.Find(path);
	}

	[Fact]
	public void AButtonFromARowOpensItsPanelAndItsHighlightGoesOffWithTheServersAnswer()
	{
		GameRun.ToTown(Script);
		GameRun.Capture();
		// Shown, and live once its Start has bound the press.
		Assert.True(GameRun.Until(() => GameRun.Shown(Bag + "btnFunction") != null && GameRun.Shown(Bag + "btnFunction").GetComponent<UIEventListener>() != null));
		Assert.Equal("bag", GameRun.Shown(Bag + "spICON").GetComponent<UISprite>().spriteName);
		Assert.True(GameRun.Shown(Bag + "functionEffect") != null);

		GameRun.Click(Bag + "btnFunction");
		Assert.NotNull(ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/BackPackPanel"));
		Assert.True(GameRun.Until(() => !Found(Bag + "functionEffect").activeSelf));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/BackPack/BackPackPanel");
		Assert.Contains("recv 31002 PanelButtonPushReq {\"panel_id\":1,\"panel_type\":1}", GameRun.Printed());
	}

	[Fact]
	public void OnlyTheFunctionsTheServerHasOpenedAreShown()
	{
		// Lucky (22) locked, Myth (50) not in the list; Wakan's row has no function id (0).
		string script = File.ReadAllText(Path.Combine(GameRun.Root, Script))
			.Replace("{\"id\": 22, \"status\": 1, \"effect\": 0}", "{\"id\": 22, \"status\": 2, \"effect\": 0}")
			.Replace("{\"id\": 50, \"status\": 1, \"effect\": 0}, ", "");
		GameRun.ToTown(script);
		string grid = "Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)";
		Assert.True(GameRun.Until(() => GameRun.Shown(grid + "#12") != null));
		Assert.Equal("wing", GameRun.Shown(grid + "#12/spICON").GetComponent<UISprite>().spriteName);
		Assert.Equal("myth", Found(grid + "#13/spICON").GetComponent<UISprite>().spriteName);
		Assert.Null(GameRun.Shown(grid + "#13"));
		Assert.NotNull(GameRun.Shown(grid + "#6"));
		Assert.Equal("lucky", Found("Map/birthPos/TopRight1/grid/functionTemplate(Clone)#9/spICON").GetComponent<UISprite>().spriteName);
		Assert.Null(GameRun.Shown("Map/birthPos/TopRight1/grid/functionTemplate(Clone)#9"));
		Assert.NotNull(GameRun.Shown("Map/birthPos/TopRight1/grid/functionTemplate(Clone)#8"));
	}
}
