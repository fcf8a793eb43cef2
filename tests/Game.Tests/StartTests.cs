// The start as a player goes through it: the first scene, sign-in with a typed account (an empty one
// only gets the page's hint), the server list from the server, role creation, and the town's main UI
// showing the role that the server script (tests/data/start.json) gives.
using System.IO;
using Newtonsoft.Json.Linq;
using PrireLin;
using UnityEngine;
using Xunit;

public class StartTests
{
	const string Script = "tests/data/start.json";
	const string Login = "AccountLogin/uiLayer/AccountLoginPanel/";

	static bool serverStarted;

	[Fact]
	public void StartGoesFromTheFirstSceneToTheTownWithTheScriptedRole()
	{
		_ = GameRun.Root;
		if (!serverStarted)
		{
			GameRun.StartServer(Script);
			serverStarted = true;
		}
		// The first scene makes the engine once per process; a later start goes back to SdkState, as
		// the game's restart prompt does.
		if (ZALMERIOBaseEngine.instance == null) PlayerLoopHost.LoadScene("Welcome");
		else StateMachine.Instance.Init<SdkState>();

		// An empty account is refused by the login page with its hint, and nothing is sent.
		GameRun.Type(Login + "PageLocalLogin/inputAccount", "");
		GameRun.Click(Login + "PageLocalLogin/btnLogin");
		Assert.NotEqual("", PlayerLoopHost.Find(Login + "PageLocalLogin/txtHint").GetComponent<UILabel>().text);
		Assert.NotNull(GameRun.Shown(Login + "PageLocalLogin"));

		GameRun.Type(Login + "PageLocalLogin/inputAccount", "tester");
		GameRun.Click(Login + "PageLocalLogin/btnLogin");
		GameRun.Click(Login + "PagePlatformNotice/btnClose");
		GameRun.Click(Login + "AccountView/btnChangeServer");
		GameRun.Click(Login + "AccountView/serverGrid/Server1");
		GameRun.Click(Login + "AccountView/btnEnterGame");
		// No roles yet: the creation page, its name from the server's random name.
		Assert.True(GameRun.Until(() => GameRun.Shown("Login/uiLayer/LoginPanel/pageCreateChar/NameInput") != null
			&& GameRun.Shown("Login/uiLayer/LoginPanel/pageCreateChar/NameInput").GetComponent<UIInput>().value != ""));
		GameRun.Click("Login/uiLayer/LoginPanel/btnCreateChar");

		JToken role = JObject.Parse(File.ReadAllText(Path.Combine(GameRun.Root, Script)))["replies"]["13001"][0]["body"]["info"];
		string info = "Map/birthPos/playerInfoMenuGroup/";
		Assert.True(GameRun.Until(() => GameRun.Shown(info + "txtSelfLV") != null && GameRun.Shown(info + "txtSelfLV").GetComponent<UILabel>().text != "", 1500));
		Assert.Equal((string)role["nick_name"], GameRun.Shown(info + "txtPlayerName").GetComponent<UILabel>().text);
		Assert.Equal((string)role["lv"], GameRun.Shown(info + "txtSelfLV").GetComponent<UILabel>().text);
		Assert.Equal("Map", Application.loadedLevelName);
	}
}
