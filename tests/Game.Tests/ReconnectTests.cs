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
	const string Login = "AccountLogin/uiLayer/AccountLoginPanel/";
	const string Panel = "Map/uiLayer/ClosePanel(Clone)/";

	static GameObject Shown(string path)
	{
		GameObject go = PlayerLoopHost.Find(path);
		return go != null && go.activeInHierarchy ? go : null;
	}

	static void Click(string path, int maxFrames = 900)
	{
		Assert.True(GameRun.Until(() => Shown(path) != null, maxFrames), "not shown: " + path);
		Assert.True(NGUIHost.Click(Shown(path)), "not clickable: " + path);
		PlayerLoopHost.Frame();
	}

	[Fact]
	public void ADroppedConnectionInTheTownReconnectsFromThePanelBackToTheTown()
	{
		GameRun.Boot();
		GameRun.StartServer("tests/data/reconnect.json");
		// From the parked game, the game's own relogin: the old session is cleared, then the login page.
		StateMachine.Instance.Init<PreGameState>(PreGameState.Relogin);
		Assert.True(GameRun.Until(() => Shown(Login + "PageLocalLogin/inputAccount") != null));
		Assert.True(NGUIHost.Type(Shown(Login + "PageLocalLogin/inputAccount"), "tester"));
		Click(Login + "PageLocalLogin/btnLogin");
		Click(Login + "PagePlatformNotice/btnClose");
		Click(Login + "AccountView/btnChangeServer");
		Click(Login + "AccountView/serverGrid/Server1");
		Click(Login + "AccountView/btnEnterGame");
		Assert.True(GameRun.Until(() => Shown("Login/uiLayer/LoginPanel/pageCreateChar/NameInput") != null
			&& Shown("Login/uiLayer/LoginPanel/pageCreateChar/NameInput").GetComponent<UIInput>().value != ""));
		Click("Login/uiLayer/LoginPanel/btnCreateChar");

		// The server closes after the map entry: the panel offers to reconnect (or quit).
		Assert.True(GameRun.Until(() => Shown(Panel + "BtnReconnect") != null, 1500), "no reconnect offer");
		Assert.NotNull(Shown(Panel + "BtnQuit"));
		Assert.Equal("local-key", SettingManager.instance.accountData.QuickLoginKey);
		Click(Panel + "BtnReconnect");

		// Back in the town through the quick enter, whose reply gives the new key.
		string info = "Map/birthPos/playerInfoMenuGroup/";
		Assert.True(GameRun.Until(() => SettingManager.instance.accountData.QuickLoginKey == "local-key-2"
			&& Application.loadedLevelName == "Map" && Shown(info + "txtPlayerName") != null
			&& Shown(info + "txtPlayerName").GetComponent<UILabel>().text == "Aldric" && PlayerManager.me != null, 1500));
		Assert.True(GameRun.Until(() => StateMachine.Instance.currentState is SceneState, 300));
		Assert.Null(Shown(Panel + "lab"));
	}
}
