using UnityEngine;
using PrireLin.Managers;

/// <summary>
/// Wi-Fi reward part of the daily activity panel (DailyAwards/WiFiAwards_beat1): ActivityManager
/// hands it the new state when the Wi-Fi reward record or claim arrives; the button is on while
/// today's reward is untaken (status 0), as the panel's red point counts it; it reads the record it
/// has when it shows. Its press claims the reward (13103, whose reply ActivityManager hears).
/// </summary>
public class WifiAwardsView : UIViewBase, IViewDataUpdate
{
    public UIButton btnGetReward;

    void OnEnable() { UpdateData(); }
    void Start() { Pool.GetComponent<UIEventListener>(btnGetReward).onClick = OnClickGetReward; }
    void OnClickGetReward(GameObject go)
    {
        ProtocolManager.instance.SendMessage(NetProtocol.CommandCode.WIFI_REWARD_GET_REQ, new NetProtocol.WifiRewardGetReq());
    }

    public bool UpdateData(params object[] args)
    {
        NetProtocol.WifiRewardInfoResp data = ManagerTemplate<ActivityManager>.instance.WifiActivityData;
        btnGetReward.isEnabled = data != null && data.status == 0;
        return true;
    }
}
