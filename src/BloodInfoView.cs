/*
 * Fills a UISlider on the same GameObject with the owner's health fraction.
 */
using UnityEngine;

public class BloodInfoView : MonoBehaviour
{
    private UISlider bloodbar;

    public int curHP;

    private int maxHP;

    public UILabel hpStateLabel;

    public PlayerVO playerData;

    public BloodInfoView()
    {
    }

    private void Start()
    {
        this.bloodbar = base.gameObject.GetComponent<UISlider>();
    }

    /// <summary>
    /// The fraction is curHP divided by playerData.maxHP; for example, 30 of 120 gives 0.25.
    /// bloodbar is only set in Start, so it is null before then.
    /// </summary>
    public void updateBloodBar(int curHP, int maxHP)
    {
        this.bloodbar.value = curHP / (float)this.playerData.maxHP;
    }
}
