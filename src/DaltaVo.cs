/*
 * Logging front end. Log, LogWarning and LogError write to the Unity console only while
 * ZALMERIOBaseEngine.IS_DEBUG is on, and only for the engine's current tag when one is set.
 * SendRemoteLog hands a message to a delegate the caller supplies. PushLog sends messages to the
 * server through ProtocolManager, but only after InitPushLog has stored a nonzero protocol code
 * and registered a PushLogCmd for it. A short window of recent messages suppresses repeats.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Js log.
/// </summary>
public class DaltaVo
{
	/// <summary>
	/// Code Id of push log.
	/// </summary>
	private static int _logPtCode = 0;

	/// <summary>
	/// push log list.
	/// </summary>
	private static List<string> _pushLogs = new List<string> ();

	/// <summary>
	/// The max count of cache when output logs.
	/// </summary>
	public static int CACHELOGCOUNT = 5;

	/// <summary>
	/// The max count of characters of every single log.
	/// </summary>
	public static int MAXCHARCOUNTEACHLOG = 250;

	/// <summary>
	/// To set action about logging into remote sever .
	/// </summary>
	public static System.Action<string> RemoteLogAction;

	/// <summary>
	/// Send the log message to remote server manually .
	/// </summary>
	/// <param name="msg">Log message</param>
	public static void SendRemoteLog(string msg)
	{
		// With no delegate assigned, the message is dropped without notice.
		if(RemoteLogAction != null)
		{
			RemoteLogAction(msg);
		}
	}

	/// <summary>
	/// normal log.
	/// </summary>
	public static void Log(object message, string	tag = "")
	{
        if (PrireLin.ZALMERIOBaseEngine.IS_DEBUG)
        {
            //if tag is set , just print log of the one tag
            if (!string.IsNullOrEmpty(PrireLin.ZALMERIOBaseEngine.instance.CurLogTag))
            {
                // When a tag filter is active, only matching tags print, with a prefix. For
                // example, CurLogTag "net" turns Log("x", "net") into "net   :x" and drops
                // Log("y"), because the default tag "" never matches. An empty CurLogTag prints
                // everything without a prefix.
                if (tag != PrireLin.ZALMERIOBaseEngine.instance.CurLogTag) return;
                message = tag + "   :" + message;
            }
            UnityEngine.Debug.Log(message);
        }
    }

	/// <summary>
	/// warning log.
	/// </summary>
	public static void LogWarning(object message, string tag = "")
	{
        if (PrireLin.ZALMERIOBaseEngine.IS_DEBUG)
        {
            //if tag is set , just print log of the one tag
            if (!string.IsNullOrEmpty(PrireLin.ZALMERIOBaseEngine.instance.CurLogTag))
            {
                if (tag != PrireLin.ZALMERIOBaseEngine.instance.CurLogTag) return;
                message = tag + "   :" + message;
            }
            UnityEngine.Debug.LogWarning(message);
		}
	}

	/// <summary>
	/// error log.
	/// </summary>
	public static void LogError(object message,string tag = "")
	{
        if (PrireLin.ZALMERIOBaseEngine.IS_DEBUG)
        {
            //if tag is set , just print log of the one tag
            if (!string.IsNullOrEmpty(PrireLin.ZALMERIOBaseEngine.instance.CurLogTag))
            {
                if (tag != PrireLin.ZALMERIOBaseEngine.instance.CurLogTag) return;
                message = tag + "   :" + message;
            }
            UnityEngine.Debug.LogError(message);
		}
	}

	/// <summary>
	/// init log pushing protocol.
	/// </summary>
	public static void InitPushLog(int code)
	{
		_logPtCode = code;
		PrireLin.Managers.ProtocolManager.instance.AddCommand(new PushLogCmd(code, "push client-log to server"));
	}

	/// <summary>
	/// push log.
	/// </summary>
	public static void PushLog(object message)
	{
		if(_logPtCode != 0)
		{
			// The duplicate key is the text cut to MAXCHARCOUNTEACHLOG characters, so two messages
			// that share their first 250 characters count as one. The payload sent below is the
			// full, uncut text.
			string msg = message.ToString ();
			if(msg.Length > MAXCHARCOUNTEACHLOG)
				msg = msg.Substring(0,MAXCHARCOUNTEACHLOG);
			if (!_pushLogs.Contains (msg))
			{
				_pushLogs.Add (msg);
				// Evicts the oldest entry, so a message can be pushed again once CACHELOGCOUNT
				// newer distinct messages have arrived.
				if(_pushLogs.Count > CACHELOGCOUNT)
				{
					_pushLogs.RemoveAt(0);
				}
				int pCode = _logPtCode;
				PushLogUp down = new PushLogUp ();
				down.log = message.ToString ();
				PrireLin.Managers.ProtocolManager.Send (pCode, down);
			}
		}
	}


}

public class PushLogCmd : PrireLin.Net.Protocol.Command
{
	public PushLogCmd(int code,string desc = "push client-log to server")
	{
		_code = code;
		// The result type is null: the command only sends, and nothing is decoded in reply.
		_resultType = null;
		_desc = desc;
	}
}

/// <summary>
/// push log upstream data.
/// </summary>
public class PushLogUp
{
	public string log;
}
