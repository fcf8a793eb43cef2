// The game's network and config loading through its own classes: a proxy's request crosses the
// loopback socket to the Server stand-in and the scripted reply reaches the proxy's listener; the
// TBL tables load from res/ through VersionManager/AssetsLoader/DataManager and a manager reads a row.
using System;
using System.Collections.Generic;
using System.IO;
using Config;
using NetProtocol;
using PrireLin;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs three end-to-end checks against shared singletons: Facade.Instance, SocketManager.instance,
/// EventManager.instance and DataManager.instance. Each test therefore registers or saves what it
/// touches and undoes it in finally. The socket test boots the game, points Console.Out at a
/// captured log for the scripted server's output, connects, wires a proxy, a command and a
/// recording mediator, then sends one challenge notification and checks both the log and the
/// recorder's first notification. The refusal test connects to a port this file starts no server on
/// and waits for SOCKET_CLOSE. The table test swaps DataManager's callbacks to learn when loading
/// ends.
/// </summary>
public class NetTests
{
	/// <summary>
	/// The scripted server listens here; the refusal test uses Port + 1 so that nothing in this
	/// file answers it.
	/// </summary>
	const int Port = 7391;

	/// <summary>
	/// Registers under the fixed name "NetTestsRecorder". The facade skips a mediator whose name is
	/// already registered, so without the RemoveMediator in finally a later recorder would be
	/// ignored and hear nothing.
	/// </summary>
	class Recorder : Mediator
	{
		public readonly List<INotification> got = new List<INotification>();
		readonly string[] names;
		public Recorder(params string[] names) : base("NetTestsRecorder") { this.names = names; }
		/// <summary>
		/// The facade adds one observer per listed name, so a name given twice would deliver each
		/// notification twice.
		/// </summary>
		public override IList<string> ListNotificationInterests() { return names; }
		public override void HandleNotification(INotification n) { got.Add(n); }
	}

	[Fact]
	public void ArenaChallengeCrossesTheSocketAndItsRepliesReachTheProxy()
	{
		GameRun.Boot();
		StringWriter log = new StringWriter();
		// The synchronized wrapper serializes the server's writes into the StringWriter. Locking
		// on that same wrapper before log.ToString() keeps a write from landing mid-read.
		TextWriter stdout = Console.Out, server = TextWriter.Synchronized(log);
		Console.SetOut(server);
		// Replies are keyed by request code: a 19000 request is answered with result 1 against
		// defender 77, and a 13004 request with player 77 at level 30.
		GameRun.StartServer("{\"port\":" + Port + ",\"replies\":{"
			+ "\"19000\":[{\"code\":19000,\"body\":{\"type\":0,\"attackid\":5,\"defenseid\":77,\"result\":1}}],"
			+ "\"13004\":[{\"code\":13004,\"body\":{\"other_id\":77,\"player_info\":{\"id\":77,\"lv\":30}}}]}}");
		Recorder recorder = new Recorder(ArenaNotes.ARENA_WIN_CHALLENGE, ArenaNotes.ARENA_LOSE_CHALLENGE);
		try
		{
			ProtocolManager.instance.Init(typeof(ArenaProxy).Assembly);
			SocketManager.instance.Init();
			SocketManager.instance.Connect("127.0.0.1", Port);
			Assert.True(GameRun.Until(() => SocketManager.instance.IsConnected));
			Facade.Instance.RegisterProxy(new ArenaProxy());
			Facade.Instance.RegisterCommand(ArenaCommand.NAME, typeof(ArenaCommand));
			Facade.Instance.RegisterMediator(recorder);

			// The stub facade routes this name to a fresh ArenaCommand, passing the request body
			// and ARENA_REQ_CHALLENGE as the type.
			Facade.Instance.SendNotification(ArenaCommand.NAME, new ImageFightInitReq { type = 1, defenseid = 77 }, ArenaNotes.ARENA_REQ_CHALLENGE);
			// Waits for the recorder's first notification, which is either the win or the lose
			// one.
			Assert.True(GameRun.Until(() => recorder.got.Count > 0));

			string printed;
			lock (server) printed = log.ToString();
			Assert.Contains("recv 19000 ImageFightInitReq {\"type\":1,\"defenseid\":77}", printed);
			// The second request carries the defender id 77 from the first request's body.
			Assert.Contains("recv 13004 PlayerGetOtherPlayerInfoReq {\"id\":77}", printed);
			Assert.Equal(ArenaNotes.ARENA_WIN_CHALLENGE, recorder.got[0].Name);
			// id 77 and lv 30 match the scripted 13004 player_info, showing the decoded reply
			// reached the mediator.
			PlayerAllInfo info = (PlayerAllInfo)recorder.got[0].Body;
			Assert.Equal(77, info.id);
			Assert.Equal(30, info.lv);
		}
		finally
		{
			// Restores the console first, then unregisters everything from the process-wide facade
			// so later tests start without these observers.
			Console.SetOut(stdout);
			SocketManager.instance.Close();
			Facade.Instance.RemoveMediator(recorder.MediatorName);
			Facade.Instance.RemoveCommand(ArenaCommand.NAME);
			Facade.Instance.RemoveProxy(ArenaProxy.NAME);
		}
	}

	[Fact]
	public void RefusedConnectionRaisesSocketClose()
	{
		GameRun.Boot();
		bool closed = false;
		EventListener onClose = args => closed = true;
		EventManager.instance.AddEventListener(SocketManager.instance, SocketManager.SOCKET_CLOSE, onClose);
		try
		{
			SocketManager.instance.Init();
			SocketManager.instance.Connect("127.0.0.1", Port + 1);
			Assert.True(GameRun.Until(() => closed));
			// Once the close event fires, the manager must report neither state.
			Assert.False(SocketManager.instance.IsConnected || SocketManager.instance.IsConnecting);
		}
		finally
		{
			EventManager.instance.RemoveEventListener(SocketManager.instance, SocketManager.SOCKET_CLOSE, onClose);
		}
	}

	[Fact]
	public void TablesLoadFromResAndAManagerReadsARow()
	{
		GameRun.Boot();
		DataManager data = DataManager.instance;
		// The original callbacks are kept and put back in finally, because DataManager.instance is
		// shared with other tests.
		Action complete = data.LoadDataComplete, error = data.LoadDataError;
		bool loaded = false, failed = false;
		data.LoadDataComplete = () => loaded = true;
		data.LoadDataError = () => failed = true;
		try
		{
			data.Init();
			data.StartDataLoad("1.0");
			Assert.True(GameRun.Until(() => loaded || failed));
			Assert.False(failed);
			// An unknown table name gives null rather than throwing.
			Assert.Null(data.GetData<BreakEggDataTbl>("Config.NoSuchTbl"));
			NewActivityManager.instance.Init();
			// Init runs only after loading succeeded, and row 1 of the break-egg table must come
			// back with id 1.
			Assert.Equal(1, NewActivityManager.instance.GetBreakEggCfg(1).id);
		}
		finally
		{
			NewActivityManager.instance.Dispose();
			data.LoadDataComplete = complete;
			data.LoadDataError = error;
		}
	}
}
