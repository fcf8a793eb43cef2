/*
 * Proxy that turns meridian requests into protocol messages through ProtocolManager. The upgrade
 * and practice-info requests send no body, while the open-practice and practice requests pass the
 * caller's body. Two PlayerManager events are relayed as PureMVC notifications with the same
 * names. Their listeners are added in OnRegister and removed in OnRemove with the same handler
 * methods.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;

public class MeridiansProxy : Proxy {

    public MeridiansProxy():base(NAME)
    {
    }
	
	public static string NAME = "MeridiansProxy";

	public void reqUpMeridians()
	{
		PrireLin.Managers.ProtocolManager.instance.SendMessage(13060, null);
	}

	//请求练功信息
	public void reqPracticeInfo()
	{
		PrireLin.Managers.ProtocolManager.instance.SendMessage(17000, null);
	}
	//请求解锁练功获取内功
    public void reqOpenPractice(object body)
    {
        PrireLin.Managers.ProtocolManager.instance.SendMessage(17001, body);
    }
	public void reqPractice(object body)
    {
        PrireLin.Managers.ProtocolManager.instance.SendMessage(17002, body);
    }

    override public void OnRegister()
    {
        EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "MERIDIANS_INFO_UPDATE", _MeridiansInfoUpdate);
		EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "MERIDIANS_GET_PRACTICE_INFO_COM", _GetPracticeInfoCom);
    }

    override public void OnRemove()
    {
        EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "MERIDIANS_INFO_UPDATE", _MeridiansInfoUpdate);
        EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "MERIDIANS_GET_PRACTICE_INFO_COM", _GetPracticeInfoCom);
    }

    /// <summary>
    /// The event arguments are dropped; the panel reads its data from PlayerManager.
    /// </summary>
    private void _MeridiansInfoUpdate(params object[] args)
    {
        SendNotification("MERIDIANS_INFO_UPDATE");
    }
	private void _GetPracticeInfoCom(params object[] args)
    {
        SendNotification("MERIDIANS_GET_PRACTICE_INFO_COM");
    }
}
