// The town as a player enters it (tests/data/town.json): the map is made on entry (path grid, the
// hero on the player layer, the camera on the hero), and the joystick walks the hero on the grid.
using PrireLin;
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class TownTests
{
	const string Script = "tests/data/town.json";
	const string Hero = "Map Root/PlayerLayer/1001Player";
	const string RestartTips = "AccountLogin/uiLayer/ClosePanel(Clone)/";
	const string Navi = "Map/uiLayer/MapNaviPanel/";
	const string Npc = "Map/uiLayer/NpcPanel/";
	const string Transfer = "Map/uiLayer/TransmitPanel/";
	const string Roles = "Login/uiLayer/LoginPanel/pageSelectChar/";

	/// From the parked game to the town through the role page: the script's account has two roles,
	/// the second (Aldric, 1001) is chosen and enters the game.
	static void ToTown(System.Action onRestartTips = null)
	{
		const string login = "AccountLogin/uiLayer/AccountLoginPanel/";
		GameRun.Boot();
		GameRun.StartServer(Script);
		StateMachine.Instance.Init<PreGameState>(PreGameState.Relogin);
		// The script's account server drops the first connection: the restart tips, whose button
		// starts the sign-in again.
		Assert.True(GameRun.Until(() => GameRun.Shown(RestartTips + "BtnRestart") != null), "no restart tips");
		if (onRestartTips != null) onRestartTips();
		GameRun.Click(RestartTips + "BtnRestart");
		GameRun.Type(login + "PageLocalLogin/inputAccount", "tester");
		GameRun.Click(login + "PageLocalLogin/btnLogin");
		GameRun.Click(login + "PagePlatformNotice/btnClose");
		GameRun.Click(login + "AccountView/btnChangeServer");
		GameRun.Click(login + "AccountView/serverGrid/Server1");
		GameRun.Click(login + "AccountView/btnEnterGame");
		Assert.True(GameRun.Until(() => GameRun.Shown(Roles + "CharUnit1/txtName") != null));
		Assert.Equal("Brenna", GameRun.Shown(Roles + "CharUnit0/txtName").GetComponent<UILabel>().text);
		Assert.Equal("Aldric", GameRun.Shown(Roles + "CharUnit1/txtName").GetComponent<UILabel>().text);
		GameRun.Click(Roles + "CharUnit1");
		Assert.NotNull(GameRun.Shown(Roles + "CharUnit1/selectedMark"));
		GameRun.Click(Roles + "btnEnterGame");
		Assert.True(GameRun.Until(() => Application.loadedLevelName == "Map" && GameRun.Shown(Hero) != null
			&& StateMachine.Instance.currentState is SceneState && MapSceneManager.IsSceneLoaded
			&& GameRun.Shown("Map Root/PlayerLayer/20002NPC") != null, 1500), "not in the town");
	}

	[Fact]
	public void TheRolePageShowsTheAccountsTwoRolesAndTheChosenOneEntersTheGame()
	{
		GameRun.Capture();
		ToTown();
		Assert.Contains("recv 10004 AccountEnterReq", GameRun.Printed());
		Assert.Contains("\"user_id\":1001}", GameRun.Printed());
		Assert.DoesNotContain("recv 10001", GameRun.Printed());
		Assert.Equal("Aldric", GameRun.Shown("Map/birthPos/playerInfoMenuGroup/txtPlayerName").GetComponent<UILabel>().text);
	}

	[Fact]
	public void EnteringTheTownMakesTheMapAndTheJoystickWalksTheHero()
	{
		ToTown();

		// The map is made: the hero on the player layer at the entry cell of the path grid.
		Assert.True(GameRun.Until(() => GameRun.Shown(Hero) != null, 1500), "no hero on the map");
		Assert.NotNull(MapSceneManager.PathGrid);
		Transform t = GameRun.Shown(Hero).transform;
		Assert.Equal(MapSceneManager.PathGrid.GetCellCenter(20, 20), t.position);
		Assert.NotEmpty(PlayerLoopHost.Find("Map Root/MapBG").GetComponentsInChildren<MapTileView>());

		// The joystick held to the right walks the hero east over the grid.
		EasyJoystick joy = PlayerLoopHost.Find("Map/PlayerJoyStick").GetComponent<EasyJoystick>();
		// (EasyTouch reads a held stick each frame; the game lets go of it when a panel opens.)
		float x = t.position.x;
		GameRun.Capture();
		Assert.True(GameRun.Until(() => { EasyTouchHost.Joystick(joy, new Vector2(1f, 0f)); return t.position.x > x; }, 300), "the hero did not walk");
		EasyTouchHost.Release(joy);
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 12002 MapPlayerMoveReq {\"direction\":3,\"pos_x\":21,\"pos_y\":20,\"mode\":1}")), "no move request");
	}

	[Fact]
	public void TheMinimapPanelListsTheScenesNpcsAndAChosenOneWalksTheHeroToItsDialogue()
	{
		ToTown();
		GameRun.Click("Map/birthPos/subMenuGroup/btnMinimap");
		Assert.True(GameRun.Until(() => GameRun.Shown(Navi + "NaviMenu/table/second0_1") != null));
		Assert.Equal("ferryman", GameRun.Shown(Navi + "NaviMenu/table/second0_0/txtTitle").GetComponent<UILabel>().text);
		Assert.Equal("elder", GameRun.Shown(Navi + "NaviMenu/table/second0_1/txtTitle").GetComponent<UILabel>().text);
		Assert.Equal("当前地图：town", GameRun.Shown(Navi + "mapName").GetComponent<UILabel>().text);
		GameRun.Capture();
		GameRun.Click(Navi + "NaviMenu/table/second0_1");

		// The hero walks the path grid to the elder (20, 26) and stops within its reach; the panel opens.
		Assert.True(GameRun.Until(() => GameRun.Shown(Npc + "DecUI") != null), "no NPC panel");
		Assert.Equal("The road is long.", GameRun.Shown(Npc + "DecUI").GetComponent<UILabel>().text);
		Assert.Equal("transfer", GameRun.Shown(Npc + "PanelType0/text").GetComponent<UILabel>().text);
		Assert.True(MapSceneManager.PathGrid.GetRect(new Vector2(20, 26), 3).Contains(PlayerManager.heroVO.curGridPos));
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 12002 MapPlayerMoveReq")), "no move request");
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Npc/NpcPanel");
	}

	[Fact]
	public void TheNpcPanelsTransferTakesTheSameLiveHeroToTheOtherMap()
	{
		ToTown();
		GameRun.Click("Map/birthPos/subMenuGroup/btnMinimap");
		GameRun.Click(Navi + "NaviMenu/table/second0_1");
		GameRun.Click(Npc + "PanelType0");
		Assert.True(GameRun.Until(() => GameRun.Shown(Transfer + "TransmitBt1") != null));
		Assert.Equal("outskirts", GameRun.Shown(Transfer + "TransmitBt0/text").GetComponent<UILabel>().text);
		Assert.Equal("harbour", GameRun.Shown(Transfer + "TransmitBt1/text").GetComponent<UILabel>().text);
		GameRun.Capture();
		GameRun.Click(Transfer + "TransmitBt0");

		// The script's 12003 moves the hero to the other map; its entry (12001) gives the same live hero there.
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 12001 MapEnterReq"), 1500), "no second map entry");
		Assert.True(GameRun.Until(() => MapSceneManager.curMapID == 10101002 && GameRun.Shown(Hero) != null
			&& GameRun.Shown(Hero).transform.position == MapSceneManager.PathGrid.GetCellCenter(30, 25)), "no hero on the other map");
		Assert.Same(PlayerManager.instance.playerView, GameRun.Shown(Hero));
		Assert.True(GameRun.Until(() => GameRun.Shown("Map/birthPos/subMenuGroup/txtmapName").GetComponent<UILabel>().text == "[b]outskirts"));
		Assert.Contains("recv 12501 MapNpcTransferReq {\"transfer_id\":1,\"transfer_type\":1,\"param\":9002}", GameRun.Printed());
		Assert.Null(GameRun.Shown(Transfer + "TransmitBt0"));
	}

	[Fact]
	public void AnAccountServerThatDropsTheConnectionShowsTheRestartTipsWhoseButtonLogsInAgain()
	{
		GameRun.Capture();
		ToTown(() => Assert.Equal("帐号服连接失败", GameRun.Shown(RestartTips + "lab").GetComponent<UILabel>().text));
		Assert.Null(GameRun.Shown(RestartTips + "BtnRestart"));
		Assert.Contains("recv 10011 CenterAccountLoginReq", GameRun.Printed());
	}

	[Fact]
	public void ASkillOnTheBarHitsTheScriptsMonsterWhileItCoolsDownSendsNothingAndATapThenWalks()
	{
		const string bar = "Map/birthPos/actionButtonGroup/";
		const string wolf = "Map Root/PlayerLayer/30001Monster";
		ToTown();
		Assert.True(GameRun.Until(() => GameRun.Shown(bar + "btnSkill2/icon") != null
			&& GameRun.Shown(bar + "btnSkill2/icon").GetComponent<UISprite>().spriteName == "110301"));
		Assert.Equal("110201", GameRun.Shown(bar + "btnSkill1/icon").GetComponent<UISprite>().spriteName);
		Assert.True(GameRun.Until(() => GameRun.Shown(wolf) != null));
		GameRun.Capture();
		GameRun.Click(bar + "btnSkill1");

		// The reply's hit (120 of the wolf's 300) shows on its bar.
		Assert.True(GameRun.Until(() => GameRun.Shown(wolf + "/hpBar") != null && GameRun.Shown(wolf + "/hpBar").GetComponent<UISlider>().value == 0.6f), "no damage");
		Assert.Contains("recv 14001 UseSkillReq {\"user_id\":0,\"skill_id\":110201,\"use_type\":2,\"argv1\":7001,\"argv2\":0}", GameRun.Printed());

		// Pressed again while it cools down: nothing more is sent.
		GameRun.Click(bar + "btnSkill1");
		GameRun.Until(() => false, 30);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(GameRun.Printed(), "recv 14001"));

		// The attack ended on its clip's last frame: a tap two cells east walks the hero there.
		Assert.False(PlayerManager.instance.isAttacking());
		Vector2 start = PlayerManager.heroVO.curGridPos;
		Tap(Hero, 2 * 0.09375f * Screen.height / 2f / Camera.main.orthographicSize, 0f);
		Assert.True(GameRun.Until(() => GameRun.Shown(Hero).transform.position == MapSceneManager.PathGrid.GetCellCenter((int)start.x + 2, (int)start.y)), "the hero did not walk");
	}

	/// A tap (EasyTouch's) at the screen point of an object on the map, or beside it on the ground.
	static void Tap(string path, float dx = 0f, float dy = 0f)
	{
		GameObject go = GameRun.Shown(path);
		Vector2 at = Camera.main.WorldToScreenPoint(go.transform.position);
		EasyTouchHost.Tap(at + new Vector2(dx, dy), dx == 0f && dy == 0f ? go : null);
	}

	[Fact]
	public void ATapOnTheGroundWalksTheHeroThereAndATapOnAnNpcWalksToItsPanel()
	{
		ToTown();
		Vector2 start = PlayerManager.heroVO.curGridPos;
		GameRun.Capture();
		// Two cells east of the hero on the screen: the hero walks the path grid there.
		Tap(Hero, 2 * 0.09375f * Screen.height / 2f / Camera.main.orthographicSize, 0f);
		Assert.True(GameRun.Until(() => GameRun.Shown(Hero).transform.position == MapSceneManager.PathGrid.GetCellCenter((int)start.x + 2, (int)start.y)), "the hero did not walk");
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 12002 MapPlayerMoveReq {\"direction\":1,\"pos_x\":" + (start.x + 2) + ",\"pos_y\":" + start.y)), "no move request");

		// The elder tapped: the hero walks to it and its NPC panel opens.
		Tap("Map Root/PlayerLayer/20002NPC");
		Assert.True(GameRun.Until(() => GameRun.Shown(Npc + "DecUI") != null), "no NPC panel");
		Assert.Equal("The road is long.", GameRun.Label(Npc + "DecUI"));
		Assert.True(MapSceneManager.PathGrid.GetRect(new Vector2(20, 26), 3).Contains(PlayerManager.heroVO.curGridPos));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Npc/NpcPanel");
	}

	[Fact]
	public void ATapOnTheHerosOwnCellOrWhileAPanelIsOpenWalksNowhere()
	{
		ToTown();
		// The hero tapped is the ground under it: its own cell, no walk.
		GameRun.Capture();
		Tap(Hero);
		GameRun.Until(() => false, 30);
		Assert.DoesNotContain("recv 12002", GameRun.Printed());

		// With the map panel open, a tap on the ground walks nowhere.
		GameRun.Click("Map/birthPos/subMenuGroup/btnMinimap");
		Assert.True(GameRun.Until(() => GameRun.Shown(Navi + "NaviMenu/table/second0_1") != null));
		Tap(Hero, 100f, 0f);
		GameRun.Until(() => false, 30);
		Assert.DoesNotContain("recv 12002", GameRun.Printed());
		Assert.Equal(MapSceneManager.PathGrid.GetCellCenter(20, 20), GameRun.Shown(Hero).transform.position);
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/MapNavi/MapNaviPanel");
	}
}
