/*
 * Notification names for the check-player flow. Each value equals its constant's name, and the
 * mediator uses the GET names for the proxy's replies and REQ_TARGET_DATA to start a lookup.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class CheckPlayerNotes 
{
    public const string CHECKPLAYER_REQ_EQUIP_LIST  = "CHECKPLAYER_REQ_EQUIP_LIST" ;
	public const string CHECKPLAYER_REQ_OTHER_ALL_INFO = "CHECKPLAYER_REQ_OTHER_ALL_INFO" ;
    public const string CHECKPLAYER_GET_EQUIP_LIST  = "CHECKPLAYER_GET_EQUIP_LIST" ;
    public const string CHECKPLAYER_GET_OTHER_ALL_INFO = "CHECKPLAYER_GET_OTHER_ALL_INFO" ;
	public const string CHECKPLAYER_REQ_TARGET_DATA	= "CHECKPLAYER_REQ_TARGET_DATA" ;
}
