/*
 * Fetches the time-activity response for (6, 11) and, when found, copies its activity id into
 * actId.
 */
using NetProtocol;
using PureMVC.Patterns;

public class GodWeaponRankView : TimeActivityCommonView {

    protected void SetTimeActivityResp()
    {
        Resp = NewActivityManager.instance.getTimeActivityResp(6, 11);
        if (Resp != null)
        {
            actId = Resp.time_act_info.id;
        }
    }
}
