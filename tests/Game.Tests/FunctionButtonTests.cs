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
	public void AFunctionTheServerHoldsLockedIsHiddenAndOneWithoutAnIdIsShown()
	{
		// Lucky (22) locked (status 2); Wakan's row has no function id (0).
		string script = File.ReadAllText(Path.Combine(GameRun.Root, Script))
			.Replace("{\"id\": 22, \"status\": 1, \"effect\": 0}", "{\"id\": 22, \"status\": 2, \"effect\": 0}");
		GameRun.ToTown(script);
		string trade = "Map/birthPos/TopRight1/grid/functionTemplate(Clone)";
		Assert.True(GameRun.Until(() => GameRun.Shown(trade + "#8") != null));
		Assert.Equal("lucky", Found(trade + "#9/spICON").GetComponent<UISprite>().spriteName);
		Assert.Null(GameRun.Shown(trade + "#9"));
		Assert.Equal("wakan", GameRun.Shown("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#6/spICON").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void AFunctionOpenedLaterShowsItsHintWhoseEndMakesItsButton()
	{
		// The push's answer opens Wifi (46) alone: the own list's check waits for the hint's end.
		string script = File.ReadAllText(Path.Combine(GameRun.Root, Script))
			.Replace("[{\"code\": 31001, \"body\": {\"panel_ids\": [{\"id\": 1, \"status\": 1, \"effect\": 2}]}}, ", "[");
		GameRun.ToTown(script);
		const string con = "Map/birthPos/funcOpenCon/", wifi = "Map/birthPos/TopRight2/grid/functionTemplate(Clone)#10";
		// Live once its Start has bound the press, as in the first test.
		Assert.True(GameRun.Until(() => GameRun.Shown(Bag + "btnFunction") != null && GameRun.Shown(Bag + "btnFunction").GetComponent<UIEventListener>() != null));
		GameRun.Click(Bag + "btnFunction");
		Assert.True(GameRun.Until(() => GameRun.Label(con + "txtFunctionOpenHint") == "[b]Wifi"));
		Assert.Null(GameRun.Shown(wifi));
		GameRun.Click(con + "btnOpenFunction");
		Assert.True(GameRun.Until(() => GameRun.Shown(wifi) != null));
		Assert.Equal("wifi", Found(wifi + "/spICON").GetComponent<UISprite>().spriteName);
		Assert.Null(GameRun.Shown(con + "btnOpenFunction"));
	}
}
