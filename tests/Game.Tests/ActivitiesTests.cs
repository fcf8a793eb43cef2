// Activities as a player meets them in the town, through the game's own classes against the Server
// stand-in with tests/data/activities.json: the seven-day page and its rank data, the opened
// activities (20011), the grow gift, the accumulation rewards.
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class ActivitiesTests
{
	const string Script = "tests/data/activities.json";

	[Fact]
	public void SevenDayPageShowsTheDaysRowsAndServerDataAndAsksItsRank()
	{
		const string page = "Map/uiLayer/ActivityPanel/sevenDaysPage/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		GameRun.Capture();

		// The Activity button; day 1's title: its Activitycfg rewards and the 20000 reply's ranks.
		GameRun.Click("Map/birthPos/TopRight2/grid/functionTemplate(Clone)#6/btnFunction");
		GameRun.Click(page + "titles/btnDay1");
		Assert.Equal("Level race", GameRun.Label(page + "txtActivityTitle"));
		Assert.Equal("[b]Rank 2-10", GameRun.Label(page + "RewardUnitGrid/RewardUnitTemplate(Clone)#2/txtRewardRequire"));
		Assert.Equal("stone", GameRun.Label(page + "RewardUnitGrid/RewardUnitTemplate(Clone)/slot2/txtItemName"));
		Assert.Equal("First: Bertram", GameRun.Label(page + "txtFirstRankName"));
		Assert.Equal("My rank: 3", GameRun.Label(page + "txtMyRank"));

		// The rank button asks day 1's ranking (20003); the popup shows its rows on one page, so
		// the next page stays on it.
		GameRun.Click(page + "btnActivityRank");
		Assert.True(GameRun.Until(() => GameRun.Label(page + "activityrank/txtPage") == "1/1"));
		Assert.Contains("recv 20003 ActiveGetRankDataReq {\"type\":1}", GameRun.Printed());
		Assert.StartsWith("1. Bertram Level 45\n2. Cedric Level 40", GameRun.Label(page + "activityrank/txtRankInfo"));
		GameRun.Click(page + "activityrank/btnNextPage");
		Assert.Equal("1/1", GameRun.Label(page + "activityrank/txtPage"));
		GameRun.Click("Map/uiLayer/ActivityPanel/btnClose");
	}
}
