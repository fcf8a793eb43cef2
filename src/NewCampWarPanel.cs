/*
 * Shows the date of the next camp war and lets the player join it. On each enable it sends
 * protocol 18006 and listens for the reply until disabled. The join button sends a CampWarCommand
 * notification and then closes a panel.
 */
using UnityEngine;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;

public class NewCampWarPanel : MonoBehaviour
{
    public UILabel nTimeDec;
    void OnEnable()
    {
        // The listener is added after the request is sent and removed in OnDisable.
        ProtocolManager.instance.SendMessage(18006, null);
        ProtocolManager.instance.AddProtocolListener(18006, CampWarTime);
    }

    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener(18006, CampWarTime);
    }

    private void CampWarTime(params object[] args)
    {
        // The response is read from args[1].
        CampBattleTimeResp resp = args[1] as CampBattleTimeResp;
        System.DateTime curTime = System.DateTime.Now;
        // Shifts the local clock by the time left until resp.time on the server clock. If the war
        // is 86400 seconds away, tomorrow's local date is shown. Only the month and day are used,
        // and the hour range is fixed text.
        curTime = curTime.AddSeconds(resp.time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec());
        nTimeDec.text = curTime.Month.ToString() + "月" + curTime.Day.ToString() + "日[fff600]20 : 00 -21 : 00[-]开启此活动";
    }

    public void OnClickClose()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/FloorPanel");
    }

    public void OnClickbbtnEnter()
    {
        Facade.Instance.SendNotification(CampWarCommand.NAME, null, "CAMPWAR_JOIN_REQ");
        OnClickClose();
    }
}
