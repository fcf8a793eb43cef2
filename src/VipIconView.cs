/*
 * Draws a VIP level with up to three sprites.
 */
using UnityEngine;

public class VipIconView : MonoBehaviour {
    public UISprite sp0, sp1, sp2;
    void Start() {
    }
    /// <summary>
    /// Levels above 9 use their first two digits, so 15 sets "VIP_BT_21" and "VIP_BT_25", and a
    /// level starting with 98 uses its own three sprites; levels up to 9 hide sp2, so 7 sets
    /// "VIP_BT_27".
    /// </summary>
    public void setVipLV(int lv) {
        if (lv > 9) {
            sp1.gameObject.SetActive(true);
            sp2.gameObject.SetActive(true);
            char[] chs = lv.ToString().ToCharArray();
            if (chs[0] == '9' && chs[1] == '8') {
                sp0.spriteName = "VIP_TB_15";
                sp1.spriteName = "VIP_TB_16";
                sp2.spriteName = "VIP_TB_17";
            } else {
                sp0.spriteName = "VIP_BT_30";
                sp1.spriteName = "VIP_BT_2" + chs[0];
                sp2.spriteName = "VIP_BT_2" + chs[1];
            }
        } else {
            sp0.spriteName = "VIP_BT_30";
            sp1.spriteName = "VIP_BT_2" + lv;
            sp1.gameObject.SetActive(true);
            sp2.gameObject.SetActive(false);
        }
    }
}
