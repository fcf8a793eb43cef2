/*
 * Drives the upgrade sub-panel of the Wakan window. It shows the current level and value, the
 * requirements and costs of the next level, and the stat gains for the player's career, all read
 * from WakanManager.instance. SelfStart, called once by WakanView, subscribes to the upgrade
 * result on EventManager and draws the panel. The upgrade button checks the conditions locally
 * before sending the request through the PureMVC facade. The server's answer then arrives through
 * ProcessUpgradeLVGetResult. The back button swaps to the talk panel.
 */
using UnityEngine;
using PureMVC.Patterns;
using PrireLin.Managers;

public class PanelCon_upgrade : MonoBehaviour {
	const string MAX_LEVEL_TEXT = "已达最高灵力等级";

	public UILabel cur_wakanLV;
	public UILabel cur_wakanValue;
	public UILabel nextLV_wakanLV;
	public UILabel nextLV_wakanValue;
	public UILabel nextLV_coinValue;
	public UILabel nextLV_playerLV;
	public UILabel nextLVCost_wakanValue;
	public UILabel nextLVCost_coin;
	public UILabel nextLVAware_hp;
	public UILabel nextLVAware_mp;
	public UILabel nextLVAware_pd_min;
	public UILabel nextLVAware_pd_max;
	public UILabel nextLVAware_md_min;
	public UILabel nextLVAware_md_max;
	public UIButton Btn_ReqUpgradeLV;
	public UILabel nextAtt;
	WakanView scir_WakanView;
	public UILabel nextAttDec0;
	public UILabel nextAttDec1;
	bool sw_allowReqUpgrade = true;

	public void SelfStart()
	{
		// The upgrade result comes through EventManager, not the facade.
		EventManager.instance.AddEventListener(EventManager.instance, WakanNotes.WAKAN_UpgradeLV_Result, ProcessUpgradeLVGetResult, false, false);
		scir_WakanView = transform.parent.parent.GetComponent<WakanView>();
		FlushCurPanelShowInfos();
		CheckUpgradeBtnState();
	}

	void ProcessUpgradeLVGetResult(params object[] args)
	{
		// args[0] must be a boxed byte, or the unboxing cast throws.
		byte result = (byte)args[0];
		if (result == 0) {
			if (PlayerManager.me.wakan_level > 0) {
				WakanManager.instance.GetWakanDataByWakanLV(PlayerManager.me.wakan_level);
			}
			CheckUpgradeBtnState();
			sw_allowReqUpgrade = true;
			FlushCurPanelShowInfos();
		} else if (result == 1) {
			sw_allowReqUpgrade = true;
		}
	}

	void CheckUpgradeBtnState()
	{
	}

	void SetLimitText(UILabel label, long value)
	{
		// -1 marks that there is no further level. For example, upLVCond_coins of 500 shows "500"
		// and -1 shows MAX_LEVEL_TEXT.
		label.text = value != -1 ? value.ToString() : MAX_LEVEL_TEXT;
	}

	public void FlushCurPanelShowInfos(params object[] args)
	{
		// Both headings use the next level. At level 3, nextAttDec0 reads "提升4级灵力：".
		int nextLevel = PlayerManager.me.wakan_level + 1;
		cur_wakanLV.text = PlayerManager.me.wakan_level.ToString();
		cur_wakanValue.text = PlayerManager.me.wakan_value.ToString();
		nextAttDec0.text = "提升" + nextLevel + "级灵力：";
		nextAttDec1.text = nextLevel + "级灵力属性 :";

		WakanManager wakan = WakanManager.instance;
		SetLimitText(nextLV_wakanLV, wakan.upLVCond_wakanLV);
		SetLimitText(nextLV_playerLV, wakan.upLVCond_playerLV);
		SetLimitText(nextLV_wakanValue, wakan.upLVCond_wakanValue);
		SetLimitText(nextLV_coinValue, wakan.upLVCond_coins);
		SetLimitText(nextLVCost_coin, wakan.nextLV_coinValue);
		SetLimitText(nextLVCost_wakanValue, wakan.nextLV_wakanValue);

		nextLVAware_hp.text = wakan.nextLVAware_hp_max.ToString();
		nextLVAware_mp.text = wakan.nextLVAware_mp_max.ToString();
		nextLVAware_pd_min.text = wakan.nextLVAware_pd_min.ToString();
		nextLVAware_pd_max.text = wakan.nextLVAware_pd_max.ToString();
		nextLVAware_md_min.text = wakan.nextLVAware_md_min.ToString();
		nextLVAware_md_max.text = wakan.nextLVAware_md_max.ToString();
		nextAtt.text = wakan.getStringAtt(PlayerManager.me.career);
	}

	/// <summary>
	/// Hides this panel first, then shows the talk panel and refreshes it through WakanView, so it
	/// shows the values after any upgrade.
	/// </summary>
	public void BtnRes_back()
	{
		gameObject.SetActive(false);
		scir_WakanView.panel_talk.SetActive(true);
		scir_WakanView.FlushPannelInfo_talk();
	}

	public void BtnRes_upgradeLV()
	{
		// Checks run in order: max level, then player level, then wakan value. The first failure
		// shows a tip and returns without sending.
		if (PlayerManager.me.wakan_level >= WakanManager.instance.wakanLV_Max) {
			TipsManager.ShowTip("已经达到最大值");
			return;
		}
		if (PlayerManager.me.lv < WakanManager.instance.upLVCond_playerLV) {
			TipsManager.ShowTip("需要等级" + WakanManager.instance.upLVCond_playerLV);
			return;
		}
		if (PlayerManager.me.wakan_value < WakanManager.instance.upLVCond_wakanValue) {
			TipsManager.ShowTip("灵力值不够");
			return;
		}
		// The type WAKAN_ReQ_upgrade makes WakanCommand call WakanProxy.Request_Wakan_Upgrade; the
		// body is null.
		Facade.Instance.SendNotification(WakanCommand.NAME, null, WakanNotes.WAKAN_ReQ_upgrade);
	}
}
