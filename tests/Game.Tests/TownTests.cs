// The town as a player enters it (tests/data/town.json): the map is made on entry (path grid, the
// hero on the player layer, the camera on the hero), and the joystick walks the hero on the grid.
using PrireLin;
using UnityEngine;
using Xunit;

public class TownTests
{
	const string Script = "tests/data/town.json";
	const string Hero = "Map Root/PlayerLayer/1001Player";

	[Fact]
	public void EnteringTheTownMakesTheMapAndTheJoystickWalksTheHero()
	{
		GameRun.ToTown(Script);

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
		Assert.True(GameRun.Until(() => { EasyTouchHost.Joystick(joy, new Vector2(1f, 0f)); return t.position.x > x; }, 300), "the hero did not walk");
		EasyTouchHost.Release(joy);
	}

	[Fact]
	public void AnNpcTransferEntersTheOtherMapWithALiveHero()
	{
		GameRun.ToTown(Script);
		Assert.True(GameRun.Until(() => GameRun.Shown(Hero) != null, 1500), "no hero on the map");
		GameRun.Capture();
		PureMVC.Patterns.Facade.Instance.SendNotification(NPCCommand.NAME, new NetProtocol.MapNpcTransferReq { transfer_id = 1, transfer_type = 2, param = 0 }, NPCNotes.NPC_TRANSMIT_BT);
		// The script's 12003 moves the hero to the other map; its entry (12001) gives the same live hero there.
		Assert.True(GameRun.Until(() => GameRun.Printed().Contains("recv 12001 MapEnterReq"), 1500), "no second map entry");
		Assert.True(GameRun.Until(() => MapSceneManager.curMapID == 10101002 && GameRun.Shown(Hero) != null
			&& GameRun.Shown(Hero).transform.position == MapSceneManager.PathGrid.GetCellCenter(30, 25)), "no hero on the other map");
		Assert.Same(PlayerManager.instance.playerView, GameRun.Shown(Hero));
		Assert.Contains("recv 12501 MapNpcTransferReq {\"transfer_id\":1,\"transfer_type\":2,\"param\":0}", GameRun.Printed());
	}
}
