// Events as a player meets them in the town, through the game's own classes against the Server
// stand-in with tests/data/events.json: daily rewards, settings, activities, exciting events and
// exchange, festival.
using PrireLin.Managers;
using UnityEngine;
using Xunit;

public class EventsTests
{
	const string Script = "tests/data/events.json";

	[Fact]
	public void SettingsPanelShowsTheSavedValuesAndKeepsAChangeInPlayerPrefs()
	{
		const string panel = "Map/uiLayer/SettingPanel/";
		GameRun.ToTown(Script);
		PlayerLoopHost.Frames(100); // the main UI's scripts start (and bind their buttons)
		SettingManager.instance.soundData.MusicValue = 0.25f;

		// The town's settings button; the sliders show the saved values.
		GameRun.Click("Map/birthPos/btnSetting");
		Assert.True(GameRun.Until(() => GameRun.Shown(panel + "SysSettingView/SliderMusic") != null));
		Assert.Equal(0.25f, GameRun.Shown(panel + "SysSettingView/SliderMusic").GetComponent<UISlider>().value);

		// A drag on the music slider and a press on a display option are saved as PlayerPrefs.
		NGUIHost.Slide(GameRun.Shown(panel + "SysSettingView/SliderMusic"), 0.75f);
		GameRun.Click(panel + "PicSettingView/MaskGuildTog");
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("MusicValue"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsMaskGuild"));
		Assert.Contains("\"MusicValue\":\"f:0.75\"", System.IO.File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.json")));

		// The close button; opened again, the panel shows the changed values.
		GameRun.Click(panel + "BtnClose");
		Assert.Null(GameRun.Shown("Map/uiLayer/SettingPanel"));
		GameRun.Click("Map/birthPos/btnSetting");
		Assert.True(GameRun.Until(() => GameRun.Shown(panel + "SysSettingView/SliderMusic") != null));
		Assert.Equal(0.75f, GameRun.Shown(panel + "SysSettingView/SliderMusic").GetComponent<UISlider>().value);
		Assert.True(GameRun.Shown(panel + "PicSettingView/MaskGuildTog").GetComponent<UIToggle>().value);
		GameRun.Click(panel + "BtnClose");
	}
}
