/*
 * Fetches the time-activity response for (7, 13) and, when found, copies its activity id into
 * actId.
 */
using NetProtocol;
using PureMVC.Patterns;

public class MountSoulRankView : TimeActivityCommonView {
    protected void SetTimeActivityResp()
    {
        Resp = NewActivityManager.instance.getTimeActivityResp(7, 13);
        if (Resp != null)
        {
            actId = Resp.time_act_info.id;
        }
    }
}
