/*
 * Fetches the time-activity response for (7, 14) and, when found, copies its activity id into
 * actId.
 */
using NetProtocol;
using PureMVC.Patterns;

public class MountSoulTimesView : TimeActivityCommonView {

    protected void SetTimeActivityResp()
    {
        Resp = NewActivityManager.instance.getTimeActivityResp(7, 14);
        if (Resp != null)
        {
            actId = Resp.time_act_info.id;
        }
    }
}
