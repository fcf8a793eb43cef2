using UnityEngine;
using PrireLin.Managers;

/// <summary>
/// Vitality reward panel (UI/Prefab/Reward/NewVitalityRewardPanel): shows the hero's vitality;
/// RewardManager calls updateValue when a new liveness record arrives.
/// </summary>
public class VitalityPanel : Panel
{
    public UILabel txtValue;

    public void updateValue()
    {
        txtValue.text = ManagerTemplate<RewardManager>.instance._GetLivenessNum().ToString();
    }
}
