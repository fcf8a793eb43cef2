/*
 * Fills two progress bars for a win/lose comparison: SetTheSlide picks which bar wins and where
 * the losing bar stops. Half a second after enabling, PlayTime fills both bars. The other buttons
 * open the skill, craft, wing and mount panels.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;

public class ExpLostBT : MonoBehaviour
{
    public UISlider nMySlider;
    public UISprite nMySpr;
    public UISlider nRoleSlider;
    public UISprite nRoleSpr;
    UISlider mWinSlider;
    UISlider mLostSlider;
    /// <summary>
    /// Fill level at which the losing bar stops, between 0 and 1.
    /// </summary>
    float nEndDp = 0.1f;
    public void SetTheSlide(float dp) {
        nMySlider.value = 0;
        nRoleSlider.value = 0;
        // Below 1, the role bar wins and the losing bar stops at dp. Otherwise this bar wins and
        // the loser stops near 1/dp. Example: dp 2 gives 1/2.001 ≈ 0.4998.
        if (dp < 1)
        {
            nMySpr.spriteName = "JY_BT_20";
            nRoleSpr.spriteName = "JY_BT_19";
            mWinSlider = nRoleSlider;
            mLostSlider = nMySlider;
            nEndDp = dp;
        }
        else
        {
            nMySpr.spriteName = "JY_BT_19";
            nRoleSpr.spriteName = "JY_BT_20";
            mWinSlider = nMySlider;
            mLostSlider = nRoleSlider;
            nEndDp = 1 / (dp + 0.001f);
        }
    }
    public void clickSkill()
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/SkillNew/SkillPanel_new");
    }
    public void clickChiBang()
    {
        // Function ids 12 and 17 gate the wing and mount panels. Without the function the click
        // does nothing.
        if (ManagerTemplate<PlayerManager>.instance.CheckOwnFunction(12))
        {
            Facade.Instance.SendNotification("WING_SHOW_PANEL");
        }
    }
    public void clickMa()
    {
        if (ManagerTemplate<PlayerManager>.instance.CheckOwnFunction(17))
        {
            Facade.Instance.SendNotification("NEW_MOUNT_SHOW_PANEL");
        }
    }
    public void clickQiangHua()
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftPanel2");
    }
    void OnEnable() {
        StartCoroutine(PlayTime());
    }

    /// <summary>
    /// SetTheSlide must run within the first 0.5 s so both bars are assigned. Each frame adds 0.02,
    /// so the winning bar fills in about 50 frames. The loser keeps growing while at or below
    /// nEndDp, so it can overshoot by up to 0.02.
    /// </summary>
    IEnumerator PlayTime() {
        yield return new WaitForSeconds(0.5f);
        mWinSlider.value = 0;
        mLostSlider.value = 0;
        float totalTime = 0.02f;
        while (true)
        {
            if (mWinSlider.value >= 1)
                break;
            mWinSlider.value += totalTime;
            if (mLostSlider.value <= nEndDp)
                mLostSlider.value += totalTime;
            yield return 0;
        }
        yield return 0;
    }
}
