/*
 * Upgrade page that previews wings along the config chain linked by nextId and lastId, and sends
 * upgrade requests through WingCommand. After a successful upgrade, UpdateUpgradeInfo redraws
 * progress, materials and success chance, then shows the next wing. ShowWingInfo records the shown
 * id in curWingid and shows the upgrade controls only when that id is the current wing's next and
 * the owned wing is active. When materials are lacking, a hint panel names the materials from the
 * shown wing's predecessor config and can open the mall.
 */
using UnityEngine;
using PrireLin;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using Config;

public class WingUpgradePage : MonoBehaviour {

    public UIButton btnUpgrade;
    public UIButton btnAutoUpgrade;
    public UIButton btnCancelUpgrade;
    public UILabel txtRequire;
    public UILabel txtRequireMoney;
    public UILabel txtUpgradePercentage;
    public UISlider expBar;
    public UILabel txtEXP;
	public GameObject autoUpAni;
    public UIButton btnNextWing;
    public UIButton btnLastWing;
    public GameObject UpgradeOperPlace;
    public TextureLoader wingImageLoader;
    public UITexture wingImage;
    public UISprite spWingName;
    public UISprite spWingLV;
    /// <summary>
    /// Id of the config currently shown; previous and next navigation and the buy-material panel
    /// all start from it.
    /// </summary>
    private long curWingid;
    public GameObject BuyMeterialHintPanel;
    public UIButton btnBuyMeterial;
    public UIButton btnCancelBuyMeterial;
    public UILabel txtBuyMeterialHint1;
	void Start () {
        Pool.GetComponent<UIEventListener>(btnUpgrade).onClick = this.OnClickbtnUpgrade;
        Pool.GetComponent<UIEventListener>(btnAutoUpgrade).onClick = this.OnClickbtnAutoUpgrade;
        Pool.GetComponent<UIEventListener>(btnCancelUpgrade).onClick = this.OnClickbtnCancelUpgrade;
        Pool.GetComponent<UIEventListener>(btnBuyMeterial).onClick = this.OnClickbtnBuyMaterial;
        Pool.GetComponent<UIEventListener>(btnCancelBuyMeterial).onClick = this.OnClickbtnCancelBuyMaterial;
        Pool.GetComponent<UIEventListener>(btnNextWing).onClick = this.OnClickbtnNextWing;
        Pool.GetComponent<UIEventListener>(btnLastWing).onClick = this.OnClickbtnLastWing;
	}

    void OnClickbtnBuyMaterial(GameObject go)
    {
        BuyMeterialHintPanel.SetActive(false);
        Wingcfg cfg = ManagerTemplate<WingManager>.instance.GetWingcfg(curWingid);
        // Materials are read from the predecessor of the shown wing, because the shown wing is the
        // upgrade target; with no predecessor nothing opens. A zero shop id falls back to the
        // generic shop panel.
        Wingcfg preCfg = ManagerTemplate<WingManager>.instance.GetWingcfg(cfg.lastId);
        if (preCfg != null)
        {
            if (preCfg.upMeterialShopId != 0)
            {
                this.SendNotification("mall_show_dialog", MallDialog.Open(MallType.BINDGOLD_STORE,preCfg.upMeterialShopId));
            }
            else
            {
                PrireLin.Managers.ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Mall/ShopPanel", true, string.Empty, 0, null, 100);                
            }
        }
    }

    void OnClickbtnCancelBuyMaterial(GameObject go)
    {
        BuyMeterialHintPanel.SetActive(false);
    }

    void OnClickbtnNextWing(GameObject go)
    {
        Wingcfg cfg = ManagerTemplate<WingManager>.instance.GetWingcfg(curWingid);
        // ShowWingInfo hides the navigation buttons when the linked id is 0, so these handlers
        // only run when a neighbour exists.
        Wingcfg nextCfg = ManagerTemplate<WingManager>.instance.GetWingcfg(cfg.nextId);
        ShowWingInfo(nextCfg);
    }

    void OnClickbtnLastWing(GameObject go)
    {
        Wingcfg cfg = ManagerTemplate<WingManager>.instance.GetWingcfg(curWingid);
        Wingcfg nextCfg = ManagerTemplate<WingManager>.instance.GetWingcfg(cfg.lastId);
        ShowWingInfo(nextCfg);
    }

    // 手动升级
    void OnClickbtnUpgrade(GameObject go) {
        // Materials are checked before money; a shortage shows a tip and the buy-material panel
        // instead of sending the request.
        if (ManagerTemplate<WingManager>.instance.CalConditionFulfill())
        {
            if (CalMoneyFulfill())
            {
                NetProtocol.WingPracticeReq wr = new NetProtocol.WingPracticeReq();
                // eOnece marks a single attempt, as opposed to kRepeat in auto mode.
                wr.type = (int)WingUpgradeType.eOnece;

                this.SendNotification(WingCommand.NAME, wr, "WING_UPGRADE");
            }
            else
            {
                TipsManager.ShowOTTip("WING_UPGRADE_HINT_2");
            }
        }
        else 
        {
            string metName = PrireLin.Managers.OTManager.instance.GetOT("WING_UP_ITEM");
            TipsManager.ShowTip(211, metName);
            ShowBuyMaterialHintPanel();
        }
    }

    // 自动升级
    void OnClickbtnAutoUpgrade(GameObject go) {
        StartAutoUG();
        RequestAutoUpgrade();
    }
    void StartAutoUG(){
    }
    void RequestAutoUpgrade()
    {
        // Same checks as a manual upgrade but with kRepeat; any failure also leaves auto mode
        // through CancelAutoUG.
        if (ManagerTemplate<WingManager>.instance.CalConditionFulfill())
        {
            if (CalMoneyFulfill())
            {
                NetProtocol.WingPracticeReq wr = new NetProtocol.WingPracticeReq();
                wr.type = (int)WingUpgradeType.kRepeat;
                this.SendNotification(WingCommand.NAME, wr, "WING_UPGRADE");
            }
            else
            {
                CancelAutoUG();
                TipsManager.ShowOTTip("WING_UPGRADE_HINT_2");
            }
        }
        else
        {
            CancelAutoUG();
            string metName = PrireLin.Managers.OTManager.instance.GetOT("WING_UP_ITEM");
            TipsManager.ShowTip(211, metName);
            ShowBuyMaterialHintPanel();
        }
    }
    void OnClickbtnCancelUpgrade(GameObject go) {
        CancelAutoUG();
    }

    void CancelAutoUG()
    {
        btnUpgrade.gameObject.SetActive(true);
        btnAutoUpgrade.gameObject.SetActive(true);
        btnCancelUpgrade.gameObject.SetActive(false);
		autoUpAni.SetActive(false);
        // Also cancels any pending Invoke on this component.
        CancelInvoke();
    }

    /// <summary>
    /// Returns true on every path; the config lookup does not affect the result.
    /// </summary>
    bool CalMoneyFulfill() {
        bool fullFill = true;
        var data = ManagerTemplate<WingManager>.instance.wingdata;
        if (data != null) {
            var cfg = ManagerTemplate<WingManager>.instance.GetWingcfg(data.cfg_id);
        }
        return fullFill;
    }

    // 升级成功更新面板
    public void UpdateUpgradeInfo(NetProtocol.WingGetResp info)
    {
        //t_wing表配置数据
        Wingcfg cfg = ManagerTemplate<WingManager>.instance.GetWingcfg(info.cfg_id);
        // A next id of 0 ends the chain: the upgrade controls are hidden and the current wing
        // itself is shown.
        if (cfg.nextId != 0)
        {
            // cur_progress is a percentage; for example, 45 sets the bar to 0.45 and the text to
            // "45%". The success chance is divided by 100 for display, so 2500 shows as 25%.
            expBar.value = info.cur_progress / 100f;
            txtEXP.text = info.cur_progress + "%";
            string str = string.Empty;
            UpdateRequireMeterial(cfg);
            //  升级成功率
            txtUpgradePercentage.text = (cfg.successChance / 100) + "%";

            Wingcfg nextCfg = ManagerTemplate<WingManager>.instance.GetWingcfg(cfg.nextId);

            ShowWingInfo(nextCfg);
        }
        else
        {
            UpgradeOperPlace.SetActive(false);
            ShowWingInfo(cfg);
        }
    }

    // 更新所需材料
    public void UpdateRequireMeterial(Wingcfg cfg) {
        string str = string.Empty;
        // Each requirement becomes name(held/needed), for example a name followed by (3/10),
        // concatenated without separators.
        foreach (GoodsList value in cfg.upCond)
        {
            Goodscfg goodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(value.goodsId);
            str += goodsCfg.goodsName + "(" + ManagerTemplate<ItemManager>.instance.SpecifyItemCount(goodsCfg.id) + "/" + value.num + ")";
        }
        txtRequire.text = str;
    }

    private void ShowWingInfo(Wingcfg cfg)
    {
        // Images reload only when the id changes, but button visibility and the upgrade controls
        // are recomputed on every call.
        if (curWingid != cfg.id)
        {
            curWingid = cfg.id;
            wingImageLoader.SetTexture("AvatarView/ImageWing/", cfg.panelResourceId);
            spWingName.spriteName = cfg.paintResourceId;
            // The level sprite name is the prefix plus wingLevel; for example, level 3 gives
            // j_003.
            spWingLV.spriteName = "j_00" + cfg.wingLevel;
        }
        if (cfg.nextId == 0)
        {
            btnNextWing.gameObject.SetActive(false);
        }
        else
        {
            btnNextWing.gameObject.SetActive(true);
        }
        if (cfg.lastId == 0)
        {
            btnLastWing.gameObject.SetActive(false);
        }
        else
        {
            btnLastWing.gameObject.SetActive(true);
        }
        Wingcfg curCfg = ManagerTemplate<WingManager>.instance.CurWingcfg;
        // The upgrade controls are hidden unless the shown wing is the direct next of the current
        // wing; when it is, but the owned wing is not active, their visibility is left as it was.
        if (curWingid != curCfg.nextId)
        {
            UpgradeOperPlace.SetActive(false);
        }
        else
        {
            if (ManagerTemplate<WingManager>.instance.wingdata.status == (int)ActiveStatus.kActive)
            {
                UpgradeOperPlace.SetActive(true);
            }
        }
        //当前翅膀id
        
        this.SendNotification("WING_COMPARE_WING_PROPERTY",curWingid);
    }

    /// <summary>
    /// Leaving the page stops auto upgrade and restores the buttons.
    /// </summary>
    void OnDisable()
    {
        CancelAutoUG();
    }

    void ShowBuyMaterialHintPanel()
    {
        BuyMeterialHintPanel.SetActive(true);
        Wingcfg cfg = ManagerTemplate<WingManager>.instance.GetWingcfg(curWingid);
        // Material names come from the predecessor config, matching the buy action; with no
        // predecessor, the panel opens with its previous text.
        Wingcfg preCfg = ManagerTemplate<WingManager>.instance.GetWingcfg(cfg.lastId);
        if (preCfg != null)
        {
            string str = string.Empty;
            foreach (GoodsList value in preCfg.upCond)
            {
                str += ManagerTemplate<ItemManager>.instance.GetGoodsCfg(value.goodsId).goodsName;
            }
            txtBuyMeterialHint1.text = PrireLin.Managers.OTManager.instance.GetOT("MOUNT_BUY_METERIAL_HINT", str);
        }
    }
}
