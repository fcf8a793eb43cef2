/*
 * Meridian notification strings. SHOW_PANEL, INFO_UPDATE and GET_PRACTICE_INFO_COM are
 * notification names; the rest are type strings that MeridiansCommand switches on.
 */
using UnityEngine;

public class MeridiansNotes  {
    
    public const string MERIDIANS_SHOW_PANEL = "MERIDIANS_SHOW_PANEL";
	public const string MERIDIANS_UP_MERIDIANS = "MERIDIANS_UP_MERIDIANS";
	//打通经脉成功
	public const string MERIDIANS_INFO_UPDATE = "MERIDIANS_INFO_UPDATE";
	//通知服务器getpractice info 返回
	public const string MERIDIANS_GET_PRACTICE_INFO_COM = "MERIDIANS_GET_PRACTICE_INFO_COM";
	public const string MERIDIANS_REQ_PRACTICE_INFO = "MERIDIANS_REQ_PRACTICE_INFO";
	public const string MERIDIANS_REQ_OPEN_PRACTICE = "MERIDIANS_REQ_OPEN_PRACTICE";
	public const string MERIDIANS_REQ_PRACTICE = "MERIDIANS_REQ_PRACTICE";
}
