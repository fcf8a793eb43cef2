// Reconnect as a player meets it: the game server drops the connection in the town (the script's
// one-shot close after the map entry reply, tests/data/reconnect.json), the disconnect panel offers
// to reconnect, and its button brings the role back to the town with a quick enter and a second data
// load. The in-process Server stand-ins share the script loaded last, so the 7304 server answers it.
using PrireLin;
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class ReconnectTests
{
	const string Panel = "Map/uiLayer/ClosePanel(Clone)/";

	[Fact]
	public void ADroppedConnectionInTheTownReconnectsFromThePanelBackToTheTown()
	{
		GameRun.Login("tests/data/reconnect.json");

		// The server closes after the map entry: the panel offers to reconnect (or quit).
		Assert.True(GameRun.Until(() => GameRun.Shown(Panel + "BtnReconnect") != null, 1500), "no reconnect offer");
		Assert.NotNull(GameRun.Shown(Panel + "BtnQuit"));
		Assert.Equal("local-key", SettingManager.instance.accountData.QuickLoginKey);
		GameRun.Click(Panel + "BtnReconnect");

		// Back in the town through the quick enter, whose reply gives the new key.
		string info = "Map/birthPos/playerInfoMenuGroup/";
		Assert.True(GameRun.Until(() => SettingManager.instance.accountData.QuickLoginKey == "local-key-2"
			&& Application.loadedLevelName == "Map" && GameRun.Shown(info + "txtPlayerName") != null
			&& GameRun.Shown(info + "txtPlayerName").GetComponent<UILabel>().text == "Aldric" && PlayerManager.me != null, 1500));
		Assert.True(GameRun.Until(() => StateMachine.Instance.currentState is SceneState, 300));
		Assert.Null(GameRun.Shown(Panel + "lab"));
	}
}
