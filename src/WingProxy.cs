/*
 * Forwards WingManager events and network replies into PureMVC notifications for WingMediator. It
 * also wraps outgoing wing requests as ProtocolManager.SendMessage calls keyed by message id.
 * OnRegister and OnRemove add and remove the same listeners in pairs.
 */
using UnityEngine;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;

public class WingProxy : Proxy
{
    public new static string NAME = "WingProxy";

    public WingProxy() : base(NAME)
    {        
    }

    public override void OnRegister()
    {
        EventManager.instance.AddEventListener(ManagerTemplate<WingManager>.instance, "WING_PROGRESS_UPDATE", _OnWingPGUpdate);
        EventManager.instance.AddEventListener(ManagerTemplate<WingManager>.instance, "WING_DATA_UPDATE", _OnWingDataUpdate);
        ProtocolManager.instance.AddProtocolListener(28000, _OnActiveNewResp);
        ProtocolManager.instance.AddProtocolListener(28003, _OnUpgradeNewResp);
    }

    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(ManagerTemplate<WingManager>.instance, "WING_PROGRESS_UPDATE", _OnWingPGUpdate);
        EventManager.instance.RemoveEventListener(ManagerTemplate<WingManager>.instance, "WING_DATA_UPDATE", _OnWingDataUpdate);
        ProtocolManager.instance.RemoveProtocolListener(28000, _OnActiveNewResp);
        ProtocolManager.instance.RemoveProtocolListener(28003, _OnUpgradeNewResp);
    }

    void _OnActiveNewResp(params object[] args)
    {
        // args[0] is a result code, and only 0 reads the reply. A reply status of 1 sends
        // WING_ACTIVE_WING_SUCESS, which WingMediator turns into showing the wear button.
        int s = (int)args[0];
        if(s == 0)
        {
            DaltaVo.Log("------ _OnActiveNewResp ------");
            WingActiveNewResp info = args[1] as WingActiveNewResp;
			if(info.status == 1)
			{
				SendNotification(WingNotes.WING_ACTIVE_WING_SUCESS);
			}
			
        }
    }

    void _OnUpgradeNewResp(params object[] args)
    {

    }

    /// <summary>
    /// Repackages the manager event as a notification so that the mediator's HandleNotification
    /// receives it.
    /// </summary>
    void _OnWingDataUpdate(params object[] args)
    {
        SendNotification(WingNotes.WING_DATA_UPDATE);
    }

    void _OnWingPGUpdate(params object[] args)
    {
        SendNotification(WingNotes.WING_PROGRESS_UPDATE);
    }

    /// <summary>
    /// Sends a request with no body; the other request methods pass their body through unchanged.
    /// </summary>
    public void ActiveWing()
    {
        ProtocolManager.instance.SendMessage(27002, null);
    }

    public void UpgradeWing(object body)
    {
        ProtocolManager.instance.SendMessage(27001, body);
    }

    public void ActiveWingNew(object body)
    {
        ProtocolManager.instance.SendMessage(28000, body);
    }

    public void ReqWingUpgradeNew(object body)
    {
        ProtocolManager.instance.SendMessage(28003, body);
    }

    public void ReqWingOnceUpNew(object body)
    {
        ProtocolManager.instance.SendMessage(28006, body);
    }

    public void ReqWingWareNew(object body)
    {
        DaltaVo.Log("------ ReqWingWareNew ------");
        ProtocolManager.instance.SendMessage(28005, body);
    }

}
