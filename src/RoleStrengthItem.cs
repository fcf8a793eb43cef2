/*
 * Renders one strength-suit row from a config entry and a count of qualifying pieces. The row is
 * lit when the count is at least eight and greyed otherwise.
 */
using UnityEngine;

public class RoleStrengthItem : MonoBehaviour {
	public UISprite nChuizisp;
	public UISprite nLevelsp;
	public UILabel nTitleNumbertxt;
	public UILabel nNumbertxt;
	public UILabel nTitlePropertytxt;
	public UILabel nPropertytxt;

	// 设置强化套装数据，满8件激活
	public void SetInfo(int count, Config.DataStrenSuit cfg)
	{
		if (cfg != null)
		{
			// The sprite name is built from stren minus one; stren 3 gives JS_TB_002.
			nLevelsp.spriteName = "JS_TB_00" + (cfg.stren - 1);
			nLevelsp.MakePixelPerfect();
			if (count >= 8)
			{
				nChuizisp.color = Color.white;
				nLevelsp.color = Color.white;
				nTitleNumbertxt.text = "[00ff00]强化等级+" + cfg.stren + "[-]";
				nNumbertxt.text = "[00ff00]" + count + "/8[-]";
				nTitlePropertytxt.text = "[00ff00]激活属性:[-]";
				nPropertytxt.text = "[00ff00]" + cfg.attr + "[-]";
			}
			else
			{
				nChuizisp.color = Color.black;
				nLevelsp.color = Color.black;
				nTitleNumbertxt.text = "[AfAfAf]强化等级+" + cfg.stren + "[-]";
				// Below eight, a nonzero count shows green against a grey /8, while a zero count
				// is fully grey.
				if (count == 0)
					nNumbertxt.text = "[AfAfAf]" + count + "/8[-]";
				else
					nNumbertxt.text = "[00ff00]" + count + "[-][AfAfAf]/8[-]";
				nTitlePropertytxt.text = "[AfAfAf]激活属性:[-]";
				nPropertytxt.text = "[AfAfAf]" + cfg.attr + "[-]";
			}
		}
	}
}
