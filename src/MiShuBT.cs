/*
 * Fills one guide entry from a Secretary row and wires the button's FunBT to open the entry's
 * panel, with a CloseParam naming the weekly panel. Entries whose level is not yet open are
 * greyed, show their lock text and are disabled.
 */
using UnityEngine;
using Config;

public class MiShuBT : MonoBehaviour
{
    public UISprite nSpr;
    public UILabel btnName;
    public UILabel dec;
    public UIButton nBt;
    public UILabel nSta;

    public void setInfo(Secretary sec)
    {
        // A null row leaves the previous content in place.
        if (sec == null)
            return;
        CloseParam closeParam = new CloseParam();
        closeParam.name = "UI/Prefab/Reward/WeekTakePanel";

        ManagerTemplate<AniResManager>.instance.SetFunctionIcon(nSpr, sec.funIcon);
        btnName.text = sec.funName;
        dec.text = sec.describe;
        nBt.gameObject.GetComponent<FunBT>().setFun(sec.fun.uiName, sec.fun.funName, closeParam);

        if (!ManagerTemplate<PlayerManager>.instance.isOpenUI(sec.lv))
        {
            nSta.text = sec.decStr;
            nSta.color = new Color(0.8f, 0.8f, 0.8f);
            nBt.isEnabled = false;
        }
        else
        {
            nSta.text = "[f9eec6]立即前往[-]";
            nBt.isEnabled = true;
        }
    }
}
