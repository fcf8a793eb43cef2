/*
 * Wraps the mount network calls. Send methods post request objects under opcodes 26000 to 26006.
 * OnRegister subscribes to 26000 and 26002 replies; a reply is forwarded as a notification only
 * when args[0] is 0, with the payload taken from args[1].
 */
using PrireLin.Managers;
using NetProtocol;

public class NewRideProxy : PureMVC.Patterns.Proxy
{

    public static new string NAME = "NewRideProxy";


    public NewRideProxy()
        : base(NAME)
    {

    }


    /// <summary>
    /// Listeners attach when the proxy is registered with the facade and detach in OnRemove.
    /// </summary>
    public override void OnRegister()
    {
        ProtocolManager.AddListener(26000, new EventListener(rideInfoResp));
        ProtocolManager.AddListener(26002, new EventListener(rideUpDownResp));
    }

    public override void OnRemove()
    {
        ProtocolManager.RemoveListener(26000, new EventListener(rideInfoResp));
        ProtocolManager.RemoveListener(26002, new EventListener(rideUpDownResp));
    }

    protected void rideInfoResp(params object[] args)
    {
        int info = (int)args[0];

        if (info == 0)
        {
            MountGetResp _MountGetResp = args[1] as MountGetResp;

            SendNotification("NEW_MOUNT_GET_INFO_COMP", _MountGetResp);
        }

    }
    /// <summary>
    /// Copies status and oper_type into MountManager's cached mount before notifying, so views see
    /// updated data; nothing is sent when that cache is null.
    /// </summary>
    protected void rideUpDownResp(params object[] args)
    {
        int info = (int)args[0];
        if (info == 0)
        {
            MountUpDownResp _result = args[1] as MountUpDownResp;
            if (ManagerTemplate<MountManager>.instance.MountInfo != null)
            {
                ManagerTemplate<MountManager>.instance.MountInfo.status = _result.status;
                ManagerTemplate<MountManager>.instance.MountInfo.oper_type = _result.oper_type;
                SendNotification("NEW_MOUNT_UP_DOWN_COMP", _result);
            }
        }
    }
    /// <summary>
    /// Same status-0 check as the other handlers, forwarding the practice result as a notification.
    /// </summary>
    protected void rideClickUpResp(params object[] args)
    {
        int info = (int)args[0];
        if (info == 0)
        {
            MountPracticeResp _MountPracticeResp = args[1] as MountPracticeResp;

            SendNotification("NEW_MOUNT_PRACTICE_COMP", _MountPracticeResp);
        }
    }


    /// <summary>
    /// 坐骑信息查询
    /// </summary>
    public void rideInfo(MountGetReq rq)
    {

        ProtocolManager.instance.SendMessage(26000, rq);

    }
    /// <summary>
    /// 请求坐骑使用意愿
    /// </summary>
    public void rideUpDown_Will(MountUpDownWillingReq re)
    {

        ProtocolManager.instance.SendMessage(26002, re);

    }

    /// <summary>
    /// 上下坐骑
    /// </summary>
    public void rideUpDown_Real(MountUpDownRealReq re)
    {

        ProtocolManager.instance.SendMessage(26003, re);

    }
    /// <summary>
    /// 升级坐骑
    /// </summary>
    public void rideClickUp(MountPracticeReq re)
    {

        ProtocolManager.instance.SendMessage(26004, re);

    }
    /// <summary>
    /// 获取坐骑技能信息
    /// </summary>
    public void rideSkillInfo()
    {

        QueryMountSkillReq re = new QueryMountSkillReq();
        ProtocolManager.instance.SendMessage(26005, re);

    }
    /// <summary>
    /// 升级坐骑技能
    /// </summary>
    public void rideSkillUp(byte b)
    {

        MountSkillPracticeReq re = new MountSkillPracticeReq();
        re.type = b;
        ProtocolManager.instance.SendMessage(26006, re);

    }
}
