/*
 * Drives the talk sub-panel of the Wakan window, showing the player's wakan level, wakan value and
 * the value needed for the next level, all read from PlayerManager.me and WakanManager.instance.
 * WakanView calls SelfStart once; it caches the WakanView and enables both buttons only at player
 * level 10 or above. The level button reloads the level data, hides this panel and shows the
 * upgrade panel.
 */
using UnityEngine;

public class PanelCon_talk : MonoBehaviour {
	public UILabel cur_wakanLV;
	public UILabel cur_wakanValue;
	public UILabel nextLV_wakanValue;
	public UIButton btn_wakanLV;
	public UIButton btn_wakanDaily;

	WakanView scir_WakanView;

	public void SelfStart()
	{
		// The WakanView must sit on the grandparent object; otherwise scir_WakanView stays null
		// and BtnRes_wakanLV throws.
		scir_WakanView = transform.parent.parent.GetComponent<WakanView>();
		bool opened = PlayerManager.me.lv >= 10;
		btn_wakanDaily.isEnabled = opened;
		btn_wakanLV.isEnabled = opened;
		FlushCurPanelShowInfos();
	}

	public void FlushCurPanelShowInfos(params object[] args)
	{
		cur_wakanLV.text = PlayerManager.me.wakan_level.ToString();
		cur_wakanValue.text = PlayerManager.me.wakan_value.ToString();
		// WakanManager uses -1 to mean there is no next level, so the max-level text is shown
		// instead.
		if (WakanManager.instance.nextLV_wakanValue != -1) {
			nextLV_wakanValue.text = "提升" + (PlayerManager.me.wakan_level + 1) + "级灵力：[00ff00]需要灵力值" + WakanManager.instance.nextLV_wakanValue;
		} else {
			nextLV_wakanValue.text = "已达最高灵力等级";
		}
	}

	public void BtnRes_wakanLV()
	{
		// Loads the data for the current level before switching, so the upgrade panel draws fresh
		// requirements.
		if (PlayerManager.me.wakan_level > 0) {
			WakanManager.instance.GetWakanDataByWakanLV(PlayerManager.me.wakan_level);
		}
		gameObject.SetActive(false);
		scir_WakanView.panel_upgrade.SetActive(true);
		scir_WakanView.FlushPannelInfo_upgrade();
	}
}
