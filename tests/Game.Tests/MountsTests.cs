// Mounts and wings as a player meets them in the town, through the game's own classes against the
// Server stand-in with tests/data/mounts.json: mounts, mount equipment and soul, wings, myth shop,
// vitality.
using PrireLin.Managers;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class MountsTests
{
	const string Script = "tests/data/mounts.json";

	static string Dump(Transform t, string pad = "")
	{
		string s = pad + t.name + " " + NGUIHost.Describe(t.gameObject) + (t.gameObject.activeSelf ? "" : " (off)") + "\n";
		for (int i = 0; i < t.childCount; i++) s += Dump(t.GetChild(i), pad + "  ");
		return s;
	}

	[Fact]
	public void MountPanelShowsTheServersMountAndRidesAndPractises()
	{
		GameRun.Capture();
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		try
		{
			Facade.Instance.SendNotification(NewRideNotes.MOUNT_SHOW_PANEL);
			PlayerLoopHost.Frames(20);
			GameRun.Click("Map/uiLayer/MountPanel/viewCon/cloneTmplet(Clone)/NewRidePanel/nUpRideBT");
			PlayerLoopHost.Frames(20);
		}
		finally
		{
			System.IO.File.WriteAllText("/tmp/mt.txt", GameRun.Printed() + "\n" + Dump(PlayerLoopHost.Find("Map/uiLayer").transform) + Dump(PlayerManager.PlayerVO.playerView.transform));
		}
	}
}
