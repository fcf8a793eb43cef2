using UnityEngine;
using PrireLin.Managers;

/// <summary>
/// Weekly sign-in panel (UI/Prefab/Reward/WeekTakePanel): RewardManager calls UpdateTianData when
/// the sign state arrives; it shows the days signed this week.
/// </summary>
public class WeekTakePanel : Panel
{
    public UILabel txtDays;

    public void UpdateTianData()
    {
        txtDays.text = ManagerTemplate<RewardManager>.instance.getQianDaoTianShu().ToString();
    }
}
