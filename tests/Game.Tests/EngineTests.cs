// The engine and NGUI stand-ins' rules as the game's own classes rest on them: the first scene's
// EngineCreater, the engine's tick list, a pooled panel's buttons, a timed sound's coroutine.
using System.Collections.Generic;
using PrireLin;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class EngineTests
{
	/// The engine as the Player gets it: the first scene's EngineCreater makes it (once per process).
	static Engine StartEngine()
	{
		_ = GameRun.Root;
		if (ZALMERIOBaseEngine.instance == null) PlayerLoopHost.LoadScene("Welcome");
		Assert.True(GameRun.Until(() => ZALMERIOBaseEngine.instance != null, 60));
		PlayerLoopHost.Frames(2); // its Start and the rest of EngineCreater's coroutine
		return (Engine)ZALMERIOBaseEngine.instance;
	}

	class Listener : Mediator
	{
		public readonly List<INotification> notes = new List<INotification>();
		readonly string[] names;
		public Listener(params string[] names) : base("EngineTests.Listener") { this.names = names; }
		public override IList<string> ListNotificationInterests() { return names; }
		public override void HandleNotification(INotification n) { notes.Add(n); }
	}

	[Fact]
	public void EngineCreaterBuildsTheEngineThatOutlivesTheFirstLevel()
	{
		Engine engine = StartEngine();
		// The coroutine ran to its end: the clone is renamed and initialised (the state machine is on it).
		Assert.Same(engine.gameObject, PlayerLoopHost.Find("Engine"));
		Assert.Same(engine, StateMachine.Instance.owner);
		Assert.True(GameRun.Until(() => Application.loadedLevelName != "Welcome", 30));
		Assert.Null(PlayerLoopHost.Find("Welcome"));
		Assert.True(engine != null && engine.gameObject.activeInHierarchy);
	}

	[Fact]
	public void EngineCreaterStartsTheEngineOnce()
	{
		// Engine.Start and EngineCreater both call Init: its startup (here the frame counter it adds) runs once.
		Engine engine = StartEngine();
		Assert.Single(engine.GetComponents<DefenseVirus>());
	}

	[Fact]
	public void TickListUpdatesDelayRunsEachFrame()
	{
		StartEngine();
		int once = 0, each = 0, frames = 0;
		DelayRun.Run(0.5f, d => once++);
		Assert.True(GameRun.Until(() => { frames++; return once > 0; }, 40));
		Assert.InRange(frames, 16, 18); // 0.5 s at 30 frames a second, then the tick that fires
		DelayRun repeating = new DelayRun(0f, d => each++);
		ZALMERIOBaseEngine.AddTickObject(repeating);
		ZALMERIOBaseEngine.AddTickObject(repeating); // a second add is ignored
		PlayerLoopHost.Frames(3);
		ZALMERIOBaseEngine.RemoveTickObject(repeating);
		PlayerLoopHost.Frames(3);
		Assert.Equal(1, once);
		Assert.Equal(3, each);
	}

	[Fact]
	public void DungeonQuitBoxButtonsHideItAndSendTheLeaveNotification()
	{
		StartEngine();
		Listener listener = new Listener(DungeonsCommand.NAME);
		Facade.Instance.RegisterMediator(listener);
		try
		{
			GameObject go = Pool.GetPanel("UI/Prefab/Dungeons/DungeonScenePlane", null);
			DungeonScenePlane plane = go.GetComponent<DungeonScenePlane>();
			plane.nFunString = "BOSSHOME";
			plane.FunPanel("BOSSHOME");
			PlayerLoopHost.Frame(); // Start binds the buttons
			plane.QuitBt();
			Assert.True(NGUIHost.Click(plane.btnQuitCancel.gameObject));
			Assert.False(plane.obej.activeSelf);
			Assert.Empty(listener.notes);
			plane.QuitBt();
			Assert.True(NGUIHost.Click(plane.btnQuitOK.gameObject));
			Assert.False(plane.obej.activeSelf);
			Assert.Equal("DUNGEONS_BOSSHOME_LEAVE", Assert.Single(listener.notes).Type);
			Pool.Recycle(go, true);
			Assert.True(go != null); // destroyed at the end of the frame
			PlayerLoopHost.Frame();
			Assert.True(go == null);
		}
		finally { Facade.Instance.RemoveMediator(listener.MediatorName); }
	}

	[Fact]
	public void TimedSoundHandsItsAudioObjectBackAfterItsTime()
	{
		Engine engine = StartEngine();
		// A scene entry still loading (the start test's town) ends by playing the scene's music, which
		// stops every loop; the idle object this sound takes can be a loop whose clip is missing here.
		// (A loading screen an earlier test left up has no such end to wait for.)
		GameRun.Until(() => GameRun.Shown("Engine/LoadingPanel") == null);
		AudioClip clip = new AudioClip();
		MusicManager.instance.addClip("engine-test", clip);
		int count = AudioObj.count;
		MusicManager.instance.PlayMusic("engine-test", 0.5f);
		AudioObj ao = System.Array.Find(engine.GetComponentsInChildren<AudioObj>(), a => a.fAudioSource.clip == clip);
		Assert.Equal(count + 1, AudioObj.count);
		PlayerLoopHost.Frames(13);
		Assert.True(ao.gameObject.activeSelf);
		Assert.True(GameRun.Until(() => !ao.gameObject.activeSelf, 5)); // WaitForSeconds(0.5) is over
		Assert.Equal(count, AudioObj.count);
	}
}
