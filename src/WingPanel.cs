/*
 * Panel that wires a close button and an activate button, and forwards both actions as PureMVC
 * notifications instead of acting on them itself. Activation is allowed only while the wing
 * manager's wing data has status 0 and the player holds enough of every currency in the wing
 * config's activeIngot list; otherwise an OT tip is shown. Closing is deferred by 0.1 s through
 * Invoke. The upgrade-success effect is switched off and then switched back on by a later Invoke.
 */
using UnityEngine;
using PrireLin;
using PrireLin.Managers;
using NetProtocol;
using Config;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using Boomlagoon.JSON;
public class WingPanel:Panel{
    public TextureLoader wingImageLoader;
    public UITexture wingImage;
    public UISprite spWingName;
    public UISprite spWingLV;
    public List<PropertyUnit> propertyUnitList = new List<PropertyUnit>();
    public UIButton btnClose;
    public UIButton btnActive;
    public UILabel txtActiveCost;
    public UILabel txtRequireLV;
    private int mWingLV;
    public RollNumController rollNum;
    public GameObject WingHint;
    public UILabel txtRemainTime;
    public UILabel txtHintWingName;
    public WingUpgradePage wingUpgradePage;
    private long mCurrentShowID;
    public GameObject UpLvSuccessEffect;
    public GameObject UIEffectPanel;
	protected override void _Init() {
		Pool.GetComponent<UIEventListener> (btnClose).onClick = this.OnClickbtnClose;
		Pool.GetComponent<UIEventListener> (btnActive).onClick = this.OnClickbtnActive;
	}

	protected override void _Dispose() {
        mWingLV = 0;
        UIEffectPanel.SetActive(false);
	}

    public override void _RefreshPanel() {
        this.SendNotification("WING_UPDATE_WING_INFO");
    }

	/// <summary>
	/// Does nothing unless status is 0; the activation request itself is left to WingCommand
	/// through the WING_ACTIVE_WING notification.
	/// </summary>
	void OnClickbtnActive(GameObject go){
        if (ManagerTemplate<WingManager>.instance.wingdata.status == 0)
        {
            if (CanActive())
            {
                this.SendNotification(WingCommand.NAME, null, "WING_ACTIVE_WING");
            }
            else
            {
                TipsManager.ShowOTTip("WING_ACTIVE_HINT2");
            }
        }
    }

    /// <summary>
    /// Starts at true and flips to false when any listed currency is short; for example,
    /// activeIngot {gold 100} with 80 gold gives false. Names outside the four cases are ignored,
    /// and null wing data yields true.
    /// </summary>
    private bool CanActive() {
        bool canActive = true;
        var wingdata = ManagerTemplate<WingManager>.instance.wingdata;
        if (wingdata != null) {
            var wcfg = ManagerTemplate<WingManager>.instance.GetWingcfg(wingdata.cfg_id);
            foreach (var ingot in wcfg.activeIngot) {
                switch (ingot.name)
                {
                    case "coin":
                        if (PlayerManager.me.coin < ingot.value) { canActive = false; }
                        break;
                    case "bind_coin":
                        if (PlayerManager.me.bind_coin < ingot.value) { canActive = false; }
                        break;
                    case "gold":
                        if (PlayerManager.me.gold < ingot.value) { canActive = false; }
                        break;
                    case "bind_gold":       
                        if (PlayerManager.me.bind_gold < ingot.value) { canActive = false; }
                        break;
                }
            }
        }
        return canActive;
    }
	void OnClickbtnClose(GameObject go){
        // Calls _close by name after 0.1 s, so the string has to match the method name.
        Invoke("_close", 0.1f);
	}

    private void _close() {
        this.SendNotification("WING_SHOW_PANEL");
	}

	public void UpdateWingInfo(Wingcfg wcfg,WingGetResp winginfo,int power){
    }

    /// <summary>
    /// The effects are deactivated first and re-enabled through Invoke, so they pass through an
    /// inactive state before showing again, even when they were already on.
    /// </summary>
    public void PlayUpgradeSuccessAni() {
        UIEffectPanel.SetActive(false);
        UpLvSuccessEffect.SetActive(false);
        Invoke("PlaySuccessEffect", 0.00f);
    }

    public void PlaySuccessEffect() {
        UIEffectPanel.SetActive(true);
        UpLvSuccessEffect.SetActive(true);
        
    }
}
