/*
 * Shows one power category. For an opened function, it shows a score and a coloured slider
 * comparing the player's power with the category's target. For a locked function, it shows a grey
 * look and the lock text. Both cases show the name and icon. Clicking opens the category's panel,
 * passing a CloseParam that names the power panel.
 */
using UnityEngine;
using Config;
using NetProtocol;

public class PowerBT : MonoBehaviour
{
    public GrayItem nGrayItem;
    public UILabel nPowerLab;
    public UILabel nItemName;
    public UISprite nIco;
    public UISlider nSlider;
    Config.PowerFData mPowerFData;
    Color[] colors = new Color[] { Color.red, Color.yellow, Color.green, Color.green, Color.green };
    float[] powerFlo = new float[] { 0.5f, 0.8f, 10000.5f, 1000000.8f };
    /// <summary>
    /// Returns the colour of the first threshold the ratio is below, e.g. 0.6 gives yellow and 0.3
    /// gives red; a ratio past every threshold gives white.
    /// </summary>
    private Color _getDesignSprName(float va, float[] vals)
    {

        for (int i = 0; i < vals.Length; i++)
        {
            if (va < vals[i])
                return colors[i];
        }
        return Color.white;
    }

    public void setInfo(PowerFData pfd, float[] vals)
    {
        PlayerWybq pw = ManagerTemplate<RewardManager>.instance.getPlayerWybq(pfd.id);
        mPowerFData = pfd;
        if (ManagerTemplate<PlayerManager>.instance.isOpenUI(pfd.funId))
        {
            // Integer score, e.g. power 450 against a target of 600 gives 450*100/600 = 75.
            nPowerLab.text = "[ffff00]评分：[-][ff0000]" + (pw.power * 100 / pfd.power).ToString();
            nGrayItem.playGray(false);
            nSlider.foregroundWidget.color = _getDesignSprName(pw.power / (float)pfd.power, powerFlo);
            nSlider.value = pw.power / (float)pfd.power;
        }
        else
        {
            nSlider.foregroundWidget.color = Color.white;
            nGrayItem.playGray(true);
            nPowerLab.text = "        " + pfd.decStr;
            nSlider.value = 0;
        }

        nItemName.text = pfd.funName;
        ManagerTemplate<AniResManager>.instance.SetFunctionIcon(nIco, pfd.funIcon);
    }

    public void ClickBt()
    {
        CloseParam closeParam = new CloseParam();
        closeParam.name = "UI/Prefab/Reward/PowerPanel";
        ManagerTemplate<UIManager>.instance.ShowUIPanel(mPowerFData.fun.uiName, true, mPowerFData.fun.funName, 0, closeParam, 100);
    }

    void OnDisable()
    {

    }
}
