using UnityEngine;
using PrireLin.Managers;

/// <summary>
/// Wi-Fi reward part of the daily activity panel (DailyAwards/WiFiAwards_beat1): ActivityManager
/// hands it the new state when the Wi-Fi reward record or claim arrives; the button is on while
/// today's reward is untaken (status 0), as the panel's red point counts it; it reads the record it
/// has when it shows. Its press claims the reward as the
/// Wifi gift panel does (ActivityCommand's ACTIVITY_GET_WIFI_REWARD, 13103).
/// </summary>
public class WifiAwardsView : UIViewBase, IViewDataUpdate
{
    public UIButton btnGetReward;

    void OnEnable() { UpdateData(); }
    void Start() { Pool.GetComponent<UIEventListener>(btnGetReward).onClick = OnClickGetReward; }
    void OnClickGetReward(GameObject go)
    {
        PureMVC.Patterns.Facade.Instance.SendNotification(ActivityCommand.NAME, null, "ACTIVITY_GET_WIFI_REWARD");
    }

    public bool UpdateData(params object[] args)
    {
        NetProtocol.WifiRewardInfoResp data = ManagerTemplate<ActivityManager>.instance.WifiActivityData;
        btnGetReward.isEnabled = data != null && data.status == 0;
        return true;
    }
}
