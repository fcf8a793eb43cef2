/*
 * Fetches the time-activity response for (5, 9) and, when found, copies its activity id into
 * actId.
 */
using NetProtocol;
using PureMVC.Patterns;

public class GodArmorRankView : TimeActivityCommonView {

    protected void SetTimeActivityResp()
    {
        Resp = NewActivityManager.instance.getTimeActivityResp(5, 9);
        if (Resp != null)
        {
            actId = Resp.time_act_info.id;
        }
    }
}
