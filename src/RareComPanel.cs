using UnityEngine;

/// <summary>
/// Rare weapon panel (UI/Prefab/RareEquip/RareComPanel): holds the weapon view and the refresh view
/// that RareWeaponMediator reaches through it; GotoRefreshPanel shows the refresh view in place of
/// the weapon view.
/// </summary>
public class RareComPanel : Panel
{
    public RareWeaponView weaponView;
    public RareWeaponRefreshView refreshView;

    public void GotoRefreshPanel()
    {
        weaponView.gameObject.SetActive(false);
        refreshView.gameObject.SetActive(true);
    }
}
