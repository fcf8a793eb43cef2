/*
 * Keeps one shared instance, and after Init stores the log-enable flag from the second argument of
 * each 61011 response. Creating a second instance with new throws an exception.
 */
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;

public class ErrorLogManager
{
	private byte IsEnableLog;
	
	//初始化
	private static ErrorLogManager _instance = new ErrorLogManager();
	public static ErrorLogManager instance
	{
		get
		{
			return ErrorLogManager._instance;
		}
	}

	
	public ErrorLogManager()
	{
		if (_instance != null)
		{
			throw new UnityException("Error: Please use instance to get ErrorLogManager.");
		}
	}

	public void Init()
	{
		ProtocolManager.instance.AddProtocolListener(61011, OnLogErrorResp);
	}

	private void OnLogErrorResp(params object[] args)
	{
		IsEnableLog = (args[1] as LogResp).is_log;

	}

	public void SendErrorLog(string msg)
	{
	}
	

}
