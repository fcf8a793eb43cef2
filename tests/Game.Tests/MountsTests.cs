// Mounts and wings as a player meets them in the town, through the game's own classes against the
// Server stand-in with tests/data/mounts.json: mounts, mount equipment and soul, wings, myth shop,
// vitality.
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class MountsTests
{
	const string Script = "tests/data/mounts.json";

	static string Label(string path)
	{
		GameObject go = GameRun.Shown(path);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	[Fact]
	public void MountPanelShowsTheServersMountThenRidesAndPractises()
	{
		const string ride = "Map/uiLayer/MountPanel/viewCon/cloneTmplet(Clone)/NewRidePanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		GameRun.Capture();

		// The Mount function button; the panel shows the mount of the 26000 reply by its Mountcfg row.
		GameRun.Click("Map/birthPos/mainMenuGroup/BottomRight/grid/functionTemplate(Clone)#11/btnFunction");
		Assert.True(GameRun.Until(() => Label(ride + "nRideProperty/nSliderProcess") == "30/100"));
		Assert.Equal("grey horse", Label(ride + "nRideProperty/nRideName"));
		Assert.True(GameRun.Until(() => MountManager.instance.MountInfo != null), "MountManager has no mount");

		// Ride: the reply's oper_type 1 leaves only the dismount button.
		GameRun.Click(ride + "nUpRideBT");
		Assert.True(GameRun.Until(() => GameRun.Shown(ride + "nUpRideBT") == null && GameRun.Shown(ride + "nDownRideBT") != null));
		Assert.Equal(1, MountManager.instance.MountInfo.oper_type);

		// Practise with bind gold: the progress of the next 26000 reply.
		GameRun.Click(ride + "nRideProperty/praticeRide/btClickup");
		Assert.True(GameRun.Until(() => Label(ride + "nRideProperty/nSliderProcess") == "50/100"));
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Mount/MountPanel");

		Assert.Contains("recv 26002 MountUpDownWillingReq {\"oper_type\":1}", GameRun.Printed());
		Assert.Contains("recv 26004 MountPracticeReq {\"type\":0,\"item\":299993}", GameRun.Printed());
	}
}
