/*
 * Registers a log callback in Awake and keeps the latest component in the static instance. Every
 * log message rebuilds debugText. Each exception is also added, with color markup, to errorTxt,
 * which getError returns, and it starts a coroutine that reports it through HttpUtil.ReportError.
 */
using System;
using UnityEngine;
using System.Collections;

public class ErrorReporter : MonoBehaviour
{
	public static ErrorReporter instance;
	private string debugText = string.Empty;
	private string postURL = string.Empty;
	private string errorTxt = string.Empty;

	public string getError()
	{
		return errorTxt;
	}

	private void Awake()
	{
		instance = this;
		Application.RegisterLogCallback(CaptureLog);
	}
	
	private IEnumerator SendDebugToServer()
	{
		HttpUtil.ReportError(debugText);
		
		yield return new WaitForSeconds(1.0f);
	}
	
	private void CaptureLog(string condition, string stacktrace, LogType type)
	{
		if (type == LogType.Exception)
		{
			// errorTxt keeps every exception for the lifetime of this component.
			errorTxt += "[ff0000]报错项:" + condition + "\n[00ff00]堆栈地址:" + stacktrace + "\n";
		}
		// ReportError runs before the coroutine's first yield, so it sends the debugText built
		// from this message.
		debugText = "";
		debugText += type + " " + Time.realtimeSinceStartup + " " + condition + stacktrace;
		
		if (type == LogType.Exception)
		{
			StartCoroutine(SendDebugToServer());
			
			//not using it in editor
			if (! Application.isEditor)
			{
				SomethingReallyBadHappened();
			}
		}		
	}
	
	void SomethingReallyBadHappened()
	{

	}
}
