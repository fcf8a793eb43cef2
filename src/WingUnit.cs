/*
 * Row for one wing in a list: it shows the name, activation hint, star progress, equip mark and
 * remaining daily upgrades, and handles choose, upgrade and activate clicks. UpdateUnit binds a
 * WingData with its list index, and seeds the wing manager's LsChoosemyData with the index-0 entry
 * when nothing is chosen yet. Clicks never change wing state directly; they post notifications or
 * protocol requests. The remaining-upgrade count computed in UpdateUnit is kept in sunny and read
 * later by the upgrade click.
 */
using UnityEngine;
using PrireLin;
using PrireLin.Managers;

public class WingUnit : MonoBehaviour {
    private WingData myData;
    public UILabel txtName;
    public UILabel txtActiveHint1;
    public UILabel txtActiveHint2;
    public GameObject MarkBindGold;
    public GameObject MarkEquiped;
    public UIButton btnChooseWing;
    public UIToggle togStatus;
    public UIButton btnUpgrade;
    public UIButton btnActive;
    public ToggleGroup togGroup;
    public UISlider barLevel;
    public UILabel txtEXP;
    public UIToggle togChooseWing;
	public UILabel txtbtnUpgradeHint;
    public UILabel nTimesLabel;
	public UITexture texWing;
    public UITexture nMsDruidsp;
    /// <summary>
    /// Remaining upgrades today: the VIP-adjusted limit minus data.Info.times, set in UpdateUnit;
    /// it goes negative when times exceeds the limit.
    /// </summary>
    int sunny;
	void Start() {
        Pool.GetComponent<UIEventListener>(btnChooseWing).onClick = this.OnClickbtnChooseWing;
        Pool.GetComponent<UIEventListener>(btnUpgrade).onClick = this.OnClickbtnUpgrade;
        Pool.GetComponent<UIEventListener>(btnActive).onClick = this.OnClickbtnActive;
	}

    //  升级按钮
    void OnClickbtnUpgrade(GameObject go) {
        // An upcost of 6 skips the remaining-count check entirely; any other value blocks the
        // request when sunny is 0 or below.
        if (myData.upcost == 6)
        { }
        else
        {
            if (sunny <= 0)
            {
                // At VIP 10 or above (98 excluded) only a tip is shown; lower levels get the VIP
                // jump panel, whose CloseParam returns to the wing panel prefab.
                if (PlayerManager.me.vip >= 10 && PlayerManager.me.vip != 98)
                {
                    TipsManager.ShowTip(1201);
                    return;
                }
                else
                {
                    CloseParam cp = new CloseParam();
                    cp.name = "UI/Prefab/Wing/WingNewPanel";
                    JumpVIPPanel.Show("提升VIP等级可以增加该翅膀的升级次数", cp);
                    return;
                }
            }
  

        }

        
        // The preview request goes to the server directly, while the chosen wing is announced by
        // notification; the row is then selected just as a choose click would select it.
        NetProtocol.WingPreviewNewReq wpr = new NetProtocol.WingPreviewNewReq();
        wpr.cfg_id = myData.Cfg.id;
        this.SendNotification("WING_CHOOSE_UPGRADE_WING", myData);
        ProtocolManager.instance.SendMessage((int)NetProtocol.Cmd.kCmdWingPreNewReq, wpr);
        OnClickbtnChooseWing(null);
    }

    //  激活按钮
    void OnClickbtnActive(GameObject go) {
        // Selecting first makes the activated wing the chosen one. Only one activation route
        // applies, in this priority order: first-recharge gift, then VIP requirement, then bind
        // gold. A config with none of these does nothing.
        OnClickbtnChooseWing(null);
        if (myData.Cfg.isFirstChargeGift == 1)
        {
            // If this returns false, the activity panel opens instead, with a CloseParam leading
            // back to the wing panel.
            if (GiftManager.instance.CanGetFirstRechargeGift())
            {
                DaltaVo.Log("------ WingActiveNewReq ------", string.Empty);
                NetProtocol.WingActiveNewReq wp = new NetProtocol.WingActiveNewReq();
                wp.cfg_id = myData.Cfg.id;
                wp.active_type = (int)ActiveType.kGold;
                this.SendNotification(WingCommand.NAME, wp, "WING_NEW_ACTIVE_WING");
            }
            else
            {
                CloseParam cp = new CloseParam();
                cp.name = "UI/Prefab/Wing/WingNewPanel";
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/LastActivity/LastActivityComPanel", true, "0", 0, cp, 100);
            }
        }
        else if (myData.Cfg.vipLvRequire != 0)
        {
            if (PlayerManager.me.vip >= myData.Cfg.vipLvRequire && PlayerManager.me.vip != 98)
            {
                NetProtocol.WingActiveNewReq wp = new NetProtocol.WingActiveNewReq();
                wp.cfg_id = myData.Cfg.id;
                wp.active_type = (int)ActiveType.kGold;
                this.SendNotification(WingCommand.NAME, wp, "WING_NEW_ACTIVE_WING");
            }
            else
            {
                CloseParam cp = new CloseParam();
                cp.name = "UI/Prefab/Wing/WingNewPanel";
                JumpVIPPanel.Show(PrireLin.Managers.OTManager.instance.GetOT("COMMON_HINT_VIP"), cp);
            }
        }
        else if (myData.Cfg.activeBindGold != 0)
        {
            // Bind-gold activation is only announced here; whether it proceeds is up to the
            // listener.
            this.SendNotification("WING_CHOOSE_ACTIVE_WING", myData);
        }
    }

    void OnClickbtnChooseWing(GameObject go)
    {
        // The toggle and the manager's selection are set before notifying, so listeners that read
        // LsChoosemyData see this wing.
        togChooseWing.value = true;
        ManagerTemplate<WingManager>.instance.LsChoosemyData = myData;
        this.SendNotification("WING_CHOOSE_SHOW_WING", myData);
    }

    public void UpdateUnit(WingData data,int index) {

        if (data != null)
        {
            // Runs on every update with non-null data, registering the upgrade button's hint under
            // a key built from the config id.
            RedPointManager.instance.registerRedPoint("WING" + data.Cfg.id, btnUpgrade.hint, "FunctionUnit" + (int)FunctionHider.FunctionModule.FM_MODULE_WING);
            if (index == 0 && ManagerTemplate<WingManager>.instance.LsChoosemyData == null)
            {
                ManagerTemplate<WingManager>.instance.LsChoosemyData = data;
                this.SendNotification("WING_CHOOSE_SHOW_WING", ManagerTemplate<WingManager>.instance.LsChoosemyData);
            }

            if (data == ManagerTemplate<WingManager>.instance.LsChoosemyData)
            {
                togChooseWing.value = true;
                nMsDruidsp.gameObject.SetActive(true);
            }
            else 
            {
                togChooseWing.value = false;
                nMsDruidsp.gameObject.SetActive(false);
            }
                    // Daily limit: upCountLimit[0].value is the base, and the entry whose count
                    // string equals the player's VIP adds its value. For example, with entries
                    // {"0",3},{"5",2} at VIP 5, i=0 sets 3, then i=1 matches and gives 2+3=5 and
                    // the loop stops. With no match the base stays; with an empty list the limit
                    // is 0.
                    int NumberOfTimes = 0;
                    for (int i = 0; i < data.Cfg.upCountLimit.Count; i++)
                    {
                        if (PlayerManager.me.vip.ToString() != data.Cfg.upCountLimit[i].count)
                        {
                            NumberOfTimes = data.Cfg.upCountLimit[0].value;
                        }
                        else
                        {
                            NumberOfTimes = data.Cfg.upCountLimit[i].value + data.Cfg.upCountLimit[0].value;
                            break;
                        }
                    }
                    sunny = NumberOfTimes - data.Info.times;
                    string strran = "[ff0000]";
                    if (sunny > 0)
                    {
                        strran = "[00ff00]";
                    }
                    // A limit of 999999 or more clears the label; otherwise the count is green
                    // when positive and red otherwise.
                    if (NumberOfTimes >= 999999)
                    {
                        nTimesLabel.text = string.Empty;
                    }
                    else
                    {
                        nTimesLabel.text = "[f3ecb4]今日剩余次数：[-]" + strran + sunny + "[-]";
                    }
            // 判断激活条件
            if (PlayerManager.me.lv < data.Cfg.activeLv)
            {
                string strHint = PrireLin.Managers.OTManager.instance.GetOT("WING_NEW_ACTIVE_HINT_3", data.Cfg.activeLv.ToString());
                btnActive.SetButtonLabel(strHint, true);
            }
            else
            {
                btnActive.SetButtonLabel("激  活", true);
            }
            // Below the required level the button keeps its label but is disabled.
            btnActive.isEnabled = PlayerManager.me.lv >= data.Cfg.activeLv;
        }


        // A full redraw happens only when the bound data object changes; rebinding the same object
        // refreshes just the activation hint and the equip mark.
        if (myData != data) {
            myData = data;
            if (myData != null)
            {
                txtName.text = myData.Cfg.name;
                togStatus.value = false;
                SetActiveHint(myData);
                if (myData.Info.status == (int)NetProtocol.ActiveStatus.kActive)
                {
                    togStatus.value = true;
                }
                togGroup.ActiveTog(myData.Info.cur_star);
                if (myData.Info.cur_star < myData.Cfg.starCount)
                {
                    txtbtnUpgradeHint.text = PrireLin.Managers.OTManager.instance.GetOT("WING_UPGRADE_BUTTON_HINT1");
                    btnUpgrade.isEnabled = true;
                    // Progress within the current star is cur_lv/starLv, shown scaled by 5; for
                    // example, cur_lv 3 of starLv 10 gives a bar of 0.3 and the text "15/50". At
                    // max star the bar is full and upgrade is disabled.
                    barLevel.value = (float)(myData.Info.cur_lv) / (float)(myData.Cfg.starLv);
                    txtEXP.text = (myData.Info.cur_lv * 5) + "/" + (myData.Cfg.starLv * 5);
                }
                else
                {
                    txtbtnUpgradeHint.text = PrireLin.Managers.OTManager.instance.GetOT("WING_UPGRADE_BUTTON_HINT2");
                    btnUpgrade.isEnabled = false;
                    barLevel.value = 1;
                    txtEXP.text = "";
                }
                MarkEquiped.SetActive(ManagerTemplate<WingManager>.instance.CurWingID == data.Cfg.id);
				if (texWing!= null)
				{
                    // The texture is fetched from the pool by panelImgId, under the wing image
                    // folder.
                    string path = "UI/Texture/WingImage/" + data.Cfg.panelImgId;
                    texWing.mainTexture = Pool.GetPrefab(path) as Texture;
				}

            }
        }
        else if(myData != null) {
            SetActiveHint(myData);
            MarkEquiped.SetActive(ManagerTemplate<WingManager>.instance.CurWingID == data.Cfg.id);
        }
    }

    /// <summary>
    /// Hides both hint elements, then shows at most one, following the same route order as the
    /// activate click; the text is green when the condition is met and red otherwise. The bind-gold
    /// route writes txtActiveHint2 and the mark, leaving txtActiveHint1 hidden.
    /// </summary>
    private void SetActiveHint(WingData data)
    {
         txtActiveHint1.gameObject.SetActive(false);
         MarkBindGold.SetActive(false);
        string str = string.Empty;
        if (data.Cfg.isFirstChargeGift == 1)
        {
            txtActiveHint1.gameObject.SetActive(true);
            str = "[ff0000]";
            if (GiftManager.instance.CanGetFirstRechargeGift())
            {
                str = "[00ff00]";
            }
            str += PrireLin.Managers.OTManager.instance.GetOT("WING_NEW_ACTIVE_HINT_1");
            txtActiveHint1.text = str;
        }
        else if (data.Cfg.vipLvRequire != 0)
        {
            txtActiveHint1.gameObject.SetActive(true);
            str = "[ff0000]";
            if ((PlayerManager.me.vip) >= data.Cfg.vipLvRequire && PlayerManager.me.vip != 98)
            {
                str = "[00ff00]";
            }
            str += PrireLin.Managers.OTManager.instance.GetOT("WING_NEW_ACTIVE_HINT_2", data.Cfg.vipLvRequire.ToString());
            txtActiveHint1.text = str;
        }
        else if (data.Cfg.activeBindGold != 0)
        {
            MarkBindGold.SetActive(true);
            str = "[ff0000]";
            if (PlayerManager.me.bind_gold >= data.Cfg.activeBindGold)
            {
                str = "[00ff00]";
            }
            str += data.Cfg.activeBindGold;
            txtActiveHint2.text = str;
        }
    }
}
