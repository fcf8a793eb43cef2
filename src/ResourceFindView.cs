using UnityEngine;
using PrireLin.Managers;
using NetProtocol;

/// <summary>
/// Resource find-back part of the daily activity panel (Resource/ResourceFind): NewActivityManager
/// hands it the new find-back record; it counts the entries other than experience that still have
/// times to find back (the same rule as the tab's red point), and reads the record it has when it shows.
/// </summary>
public class ResourceFindView : UIViewBase, IViewDataUpdate
{
    public UILabel txtCount;

    void OnEnable() { UpdateData(); }

    public bool UpdateData(params object[] args)
    {
        PlayerFindBackInfoResp resp = ManagerTemplate<NewActivityManager>.instance.findBackInfoResp;
        if (resp == null)
            return false;
        int count = 0;
        foreach (IdReward ir in resp.id_reward)
        {
            if (ir.id != (int)DataStructs.MGRType.EXP_PILL && ir.times > 0)
                count++;
        }
        txtCount.text = count.ToString();
        return true;
    }
}
