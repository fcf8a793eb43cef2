/*
 * Fetches the time-activity response for (6, 12) and, when found, copies its activity id into
 * actId.
 */
using NetProtocol;
using PureMVC.Patterns;

public class GodWeaponTimesView : TimeActivityCommonView {
    protected void SetTimeActivityResp()
    {
        Resp = NewActivityManager.instance.getTimeActivityResp(6, 12);
        if (Resp != null)
        {
            actId = Resp.time_act_info.id;
        }
    }
}
