// Shared by the tests: runs the game from the repository's root (where res/ and the settings'
// relative paths are), drives the engine stand-in's frames, and starts the Server stand-in in-process.
using System;
using System.IO;
using System.Threading;
using PrireLin;
using UnityEngine;
using Xunit;

static class GameRun
{
	public static readonly string Root = FindRoot();

	static string FindRoot()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.sln"))) dir = Path.GetDirectoryName(dir);
		Directory.SetCurrentDirectory(dir);
		return dir;
	}

	/// The game as the Player starts it (first scene -> EngineCreater -> Engine.Init), once per process,
	/// then held in its idle LoopState (before AccountState connects to the settings' account server,
	/// or after the start test has reached the town), as these tests drive the parts themselves.
	public static void Boot()
	{
		_ = Root;
		if (ZALMERIOBaseEngine.instance == null)
		{
			PlayerLoopHost.LoadScene("Welcome");
			Assert.True(Until(() => StateMachine.Instance.currentState is AccountState));
		}
		if (!(StateMachine.Instance.currentState is LoopState)) StateMachine.Instance.Init<LoopState>();
		// Out of the town the start test reached, where a closed socket raises the disconnect panel.
		if (Application.loadedLevelName == "Map") { PlayerLoopHost.LoadScene("Login"); PlayerLoopHost.Frames(2); }
	}

	/// The object at a '/' path when it is active in the hierarchy, else null.
	public static GameObject Shown(string path)
	{
		GameObject go = PlayerLoopHost.Find(path);
		return go != null && go.activeInHierarchy ? go : null;
	}

	/// The text of the label at path when it is shown, else null.
	public static string Label(string path)
	{
		GameObject go = Shown(path);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	/// Presses the object at path as the Player's `click` does, once it is shown.
	public static void Click(string path, int maxFrames = 900)
	{
		Assert.True(Until(() => Shown(path) != null, maxFrames), "not shown: " + path);
		Assert.True(NGUIHost.Click(Shown(path)), "not clickable: " + path);
		PlayerLoopHost.Frame();
	}

	/// Types into the input at path as the Player's `type` does, once it is shown.
	public static void Type(string path, string text)
	{
		Assert.True(Until(() => Shown(path) != null), "not shown: " + path);
		Assert.True(NGUIHost.Type(Shown(path), text));
		PlayerLoopHost.Frame();
	}

	/// Runs frames until the condition holds (true) or maxFrames have run (false).
	public static bool Until(Func<bool> condition, int maxFrames = 900)
	{
		_ = Root;
		for (int i = 0; i < maxFrames; i++)
		{
			if (condition()) return true;
			PlayerLoopHost.Frame();
			// Past the first frames, more time for the server's replies on a busy machine.
			Thread.Sleep(i < 100 ? 2 : 10);
		}
		return condition();
	}

	/// From the parked game to the town's main UI as the README's start input goes, against a script
	/// whose server answers on the settings' port (the in-process servers share the script loaded last).
	public static void ToTown(string script)
	{
		Login(script);
		Assert.True(Until(() => entered && Application.loadedLevelName == "Map" && Shown("Map/birthPos/playerInfoMenuGroup/txtPlayerName") != null
			&& StateMachine.Instance.currentState is SceneState, 1500), "not in the town");
		// A new role's welcome (the newbie guide's first plane) is closed as the player closes it.
		if (Shown("Map/uiLayer/NewbieGuidePanel/firstPlane/btnStart") != null) Click("Map/uiLayer/NewbieGuidePanel/firstPlane/btnStart");
	}

	/// ToTown with the printout captured, then a few frames past the entry's newbie guide record (13080),
	/// whose panel closes the panels open by then.
	public static void ToTownPastGuide(string script)
	{
		Capture();
		ToTown(script);
		Assert.True(Until(() => Printed().Contains("recv 13080 PlayerNewRecordReq")));
		Until(() => false, 5);
	}

	/// From the parked game through the game's own relogin, sign-in, server choice and role creation.
	public static void Login(string script)
	{
		const string login = "AccountLogin/uiLayer/AccountLoginPanel/";
		Boot();
		StartServer(script);
		StateMachine.Instance.Init<PreGameState>(PreGameState.Relogin);
		Type(login + "PageLocalLogin/inputAccount", "tester");
		Click(login + "PageLocalLogin/btnLogin");
		Click(login + "PagePlatformNotice/btnClose");
		Click(login + "AccountView/btnChangeServer");
		Click(login + "AccountView/serverGrid/Server1");
		Click(login + "AccountView/btnEnterGame");
		Assert.True(Until(() => Shown("Login/uiLayer/LoginPanel/pageCreateChar/NameInput") != null
			&& Shown("Login/uiLayer/LoginPanel/pageCreateChar/NameInput").GetComponent<UIInput>().value != ""));
		// The town is reached once the map entry's reply has raised SCENE_ENTERED (whose listeners
		// still close panels and send the town's requests), not when the Map scene shows.
		entered = false;
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "SCENE_ENTERED", args => entered = true, false, true);
		Click("Login/uiLayer/LoginPanel/btnCreateChar");
	}

	static bool entered;

	static StringWriter log = new StringWriter();

	/// From now on what the in-process servers (and the game) print is kept for Printed().
	public static void Capture()
	{
		log = new StringWriter();
		Console.SetOut(TextWriter.Synchronized(log));
	}

	/// What was printed since Capture(), e.g. the server's "recv CODE Type {...}" lines.
	public static string Printed()
	{
		lock (Console.Out) return log.ToString();
	}

	/// Starts the Server stand-in on a background thread with a script (a file under tests/ or JSON text).
	public static void StartServer(string scriptFileOrJson)
	{
		string file = scriptFileOrJson.TrimStart().StartsWith("{") ? Path.GetTempFileName() : Path.Combine(Root, scriptFileOrJson);
		if (file != Path.Combine(Root, scriptFileOrJson)) File.WriteAllText(file, scriptFileOrJson);
		new Thread(() => { try { Program.Main(new[] { file }); } catch (Exception e) { Console.WriteLine("server: " + e.Message); } }) { IsBackground = true }.Start();
		Thread.Sleep(300);
	}
}
