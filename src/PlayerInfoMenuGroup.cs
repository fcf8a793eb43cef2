/*
 * Shows the player's own HUD: head and career icons, name, level, HP, MP, stamina, honor and
 * experience bars, VIP mark, power and gold, plus shop, recharge, VIP, stamina-purchase and
 * PK-mode buttons. updatePlayerInfo is the main entry point. It compares each update with the
 * experience, max and level it stored last time, then either sets the experience bar directly or
 * animates the gain with the Exp_IEnumerator coroutine. Power changes roll through
 * RollNumController, and OnRollPowerFinish swaps the roller back for the plain label. Each update
 * also saves the current role and server as the last login.
 */
using NetProtocol;
using PureMVC.Patterns;
using System;
using UnityEngine;
using System.Collections;

public class PlayerInfoMenuGroup : MonoBehaviour
{
    public UISprite iconSelfHead;
    public UITexture iconSelfHead2;
    public UISprite spCareer;
    public UILabel txtPlayerName;
    public UILabel txtSelfLV;
    public UISlider barEXP;
    public UILabel txtEXP;
    public GameObject nSliderEff;
    /// <summary>
    /// Experience value currently drawn while a roll runs.
    /// </summary>
    private long LastProcess = 0;
    /// <summary>
    /// True while Exp_IEnumerator runs; direct bar updates are skipped then so they do not
    /// overwrite the animation.
    /// </summary>
    private bool isUping = false;
    /// <summary>
    /// Handle of the running experience roll, kept so RestartExpRoll can stop it first.
    /// </summary>
    private Coroutine expRoutine;
    public UISlider barSelfHP;
    public UILabel txtSelfHP;
    public UISlider barSelfMP;
    public UILabel txtSelfMP;
    public UISlider barSelfSTA;
    public UILabel txtSelfSTA;
    public UISlider barSelfHonor;
    public UILabel txtSelfHonor;
    // 总战力
    public RollNumController rollPower;
    public UILabel txtPower;
    /// <summary>
    /// Last power shown; 0 means no power has been displayed yet.
    /// </summary>
    private int mPower = 0;
    public GameObject vipMark;
    public UILabel txtVIPLV;
    public UIButton btnVIP;
    public UIButton btnBuySTA;
    public GameObject tempVipMark;
    public UIButton btnPKMode;
    public PKModeView pkmode;
    /// <summary>
    /// Fixed divisors for the stamina and honor bars and their text.
    /// </summary>
    private int STALimit = 100;
    private int HonorLimit = 5000;
    /// <summary>
    /// Values from the previous updatePlayerInfo call; -1 means no update has arrived yet.
    /// </summary>
    private long last_exp = -1;
    private long last_maxexp = -1;
    /// <summary>
    /// Max experience the roll counts toward: the old level's max at first, then the new max after
    /// a wrap.
    /// </summary>
    private long _maxexpinfo = -1;
    private int last_lv = -1;
    public BuffInfoView buffinfoView;
	public UIToggle toggleBuffPlace;
    public GameObject buffDescribe;
	/// <summary>
	/// Seconds over which one roll spreads the whole gain.
	/// </summary>
	float nTime = 1f;
    public UIButton btnCharge;
    public UILabel txtMoney;
    public TaskShortcutInfo taskShortcutInfo;
    public UIButton btnMall1;
    public GameObject mall1Effect;
    public UIButton btnMall2;
    public ClonePrefab nBuySta;
    public UIButton nPower;
    public GoldenMineInfo goldenMineInfo;
    public KingofPkPanel kingofPkPanel;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnPKMode).onClick = OnClickbtnPKMode;
        Pool.GetComponent<UIEventListener>(btnVIP).onClick = OnClickbtnVIP;
        Pool.GetComponent<UIEventListener>(btnBuySTA).onClick = OnClickbtnBuySTA;
        Pool.GetComponent<UIEventListener>(btnCharge).onClick = OnClickbtnCharge;
        Pool.GetComponent<UIEventListener>(btnMall1).onClick = OnClickbtnMall1;
        Pool.GetComponent<UIEventListener>(btnMall2).onClick = OnClickbtnMall2;
        Pool.GetComponent<UIEventListener>(nPower).onClick = OnClickbtPower;
        txtPlayerName.text = PlayerManager.me.nick_name;
        CheckChargeButton();
        buffinfoView.UpdateBuffInfo(ManagerTemplate<PlayerManager>.instance.MyBuff());
        nSliderEff.SetActive(false);
    }

    void OnClickbtPower(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Reward/PowerPanel");
    }

    void OnClickbtnMall1(GameObject go) {
        mall1Effect.SetActive(false);
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Mall/ShopPanel", true, "1");
    }

    void OnClickbtnMall2(GameObject go) {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Mall/ShopPanel", true, "0");
    }

    public void CheckChargeButton() {
        // Shows the charge button once the first-recharge panel can no longer be opened; this
        // method never hides it.
        if(!ManagerTemplate<GiftManager>.instance.CanOpenFirstRechargePanel() && !btnCharge.gameObject.activeInHierarchy) {
            btnCharge.gameObject.SetActive(true);
        }
    }

    void OnClickbtnCharge(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Recharge/RechargePanel");
    }

    void OnClickbtnBuySTA(GameObject go)
    {
        // Blocked with a tip in KUAFU_ZHAN scenes; otherwise the purchase view opens only when
        // stamina is below 500, and tip 2362 shows when it is not.
        if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == Config.SceneType.KUAFU_ZHAN)
        {
            TipsManager.ShowTip("跨服战无法使用此功能");
            return;
        }
        if (PlayerManager.me.sta < 500)
        {
            ((BuySTAView)nBuySta.instance).ShowPlane();
        }
        else
        {
            TipsManager.ShowTip(2362);
        }
    }
    void OnClickbtnVIP(GameObject go)
    {
        Facade.Instance.SendNotification("vip_show_panels");
    }
    public void UpdateSelfICON(PlayerAllInfo playerData)
    {
        // The texture path joins career and sex, e.g. career 2 and sex 1 load
        // UI/Texture/Login/HEAD_21.
        iconSelfHead2.mainTexture = GetTexture("HEAD_" + playerData.career.ToString() + playerData.sex.ToString());
        spCareer.spriteName = "CAREER_" + playerData.career.ToString();
    }

    Texture GetTexture(string name)
    {
        return Pool.GetPrefab("UI/Texture/Login/" + name) as Texture;
    }
    /// <summary>
    /// Cycles to the next open PK mode. Modes of 20 and above show tip 1120 and stay unchanged.
    /// Mode 10 is treated as position 5, so with at least five entries in pkmodeList the scan order
    /// is 1, 2, 3, 4, 10, then back to 1. From mode 2: i = 2 checks mode 3, i = 3 checks mode 4, i
    /// = 4 checks mode 10, and i = 5 checks mode 1 and resets i so the next pass checks mode 2. The
    /// first open mode is requested, and count stops the scan after five checks.
    /// </summary>
    void OnClickbtnPKMode(GameObject go)
    {
        PlayerChangeModeReq req = new PlayerChangeModeReq();
        int nowPKMode = ManagerTemplate<PKModeManager>.instance.CurrentMode;
        if (nowPKMode >= 20) { TipsManager.ShowTip(1120); return; }
        if (nowPKMode == 10) nowPKMode = 5;
        int count = 0;
        for (byte i = (byte)nowPKMode; i <= ManagerTemplate<PKModeManager>.instance.pkmodeList.Count; i++)
        {
            count++;
            NetProtocol.PlayerModes pkmode;
            switch (i)
            {
                case 4:
                    pkmode = ManagerTemplate<PKModeManager>.instance.GetPKModebyNO(10);
                    break;
                case 5: pkmode = ManagerTemplate<PKModeManager>.instance.GetPKModebyNO(1);
                        i = 0;
                    break;
                default: pkmode = ManagerTemplate<PKModeManager>.instance.GetPKModebyNO((byte)(i + 1));
                    break;
            }
            if (pkmode.state == PKModeState.Open)
            {
                req.new_mode = pkmode.no;
                Facade.Instance.SendNotification(PKModeCommand.NAME, req, "PKMODE_CHANGE_MODE");
                break;
            }
            if (count == 5) break;
        }
    }

    IEnumerator Exp_IEnumerator(long exp, PlayerAllInfo data)
    {
        long betweenExp = exp;
		_maxexpinfo = last_maxexp;
		LastProcess = last_exp;
        nSliderEff.SetActive(true);
        isUping = true;
		while (betweenExp > 0)
		{
			if (LoopChecker.CheckBreaker("PlayerInfoMenuGroup.Exp_IEnumerator"))
			{
				break;
			}
			// The step uses the full gain, not what remains, so the roll is spread over nTime:
			// with exp 600 and a 0.02 s frame, ceil(600 * 0.02 / 1) = 12 per frame, about 50
			// frames.
			int loop = (int)Math.Ceiling(exp*Time.deltaTime/nTime);
			betweenExp -= loop;
			LastProcess += loop;
			// Reaching the old max counts as a level-up: the bar wraps to 0, the target switches
			// to the new max_exp, and any overshoot past the old max is dropped.
			if (LastProcess >= _maxexpinfo) {
				LastProcess = 0;
				barEXP.value = 0;//每次满之前取得的最大值
				txtEXP.text = LastProcess.ToString () + "/" + data.max_exp;
				_maxexpinfo = data.max_exp;//重新设置经验满值
			}
			barEXP.value = LastProcess / (float)_maxexpinfo;
			txtEXP.text = LastProcess.ToString () + "/" + data.max_exp;
            nSliderEff.transform.localPosition = new Vector3(194 + 858 * barEXP.value, 79, 0);
			// Once the gain is used up, the bar snaps to the exact exp from the data, absorbing
			// the Ceiling rounding, and the effect is hidden.
			if (betweenExp <= 0)
			{
				LastProcess = data.exp;
				barEXP.value = LastProcess / (float)data.max_exp;
				txtEXP.text = LastProcess.ToString() + "/" + data.max_exp;
                nSliderEff.transform.localPosition = new Vector3(190 + 340 * barEXP.value, -193, 0);
                nSliderEff.SetActive(false);
                isUping = false;
				break;
			}
			yield return 0;
		}
    }

    /// <summary>
    /// Only one roll runs at a time; a new gain stops the previous coroutine before starting again
    /// from last_exp and last_maxexp.
    /// </summary>
    private void RestartExpRoll(long exp, PlayerAllInfo data)
    {
        if (expRoutine != null) this.StopCoroutine(expRoutine);
        expRoutine = this.StartCoroutine(Exp_IEnumerator(exp, data));
    }

    public void updatePlayerInfo(PlayerAllInfo data)
    {

        barSelfHP.value = data.hp / (float)data.hp_lim;
        barSelfMP.value = data.mp / (float)data.mp_lim;
        barSelfSTA.value = data.sta / (float)STALimit;
        barSelfHonor.value = data.honor / (float)HonorLimit;
        txtSelfHonor.text = data.honor + "/" + HonorLimit;
		// The first update with no roll running sets the bar directly.
		if (last_exp == -1 && !isUping)
		{
			barEXP.value = data.exp / (float)data.max_exp;
            txtEXP.text = data.exp + "/" + data.max_exp;
		}
		else
		{
			long exp = 0;
			// Same level: the gain is animated only when it exceeds a tenth of max_exp, e.g. with
			// max 1000, 150 rolls (1500 > 1000) but 80 does not.
			if (data.lv == last_lv) {
				exp = data.exp - last_exp;
				if (exp * 10 > data.max_exp) {
					RestartExpRoll (exp, data);
				} else {
					if (!isUping) {
						barEXP.value = data.exp / (float)data.max_exp;
                        txtEXP.text = data.exp + "/" + data.max_exp;
					}
				}
			} else if ((data.lv - 1) == last_lv) {
				exp = last_maxexp - last_exp + data.exp;
				if (exp * 10 > last_maxexp) {
					RestartExpRoll (exp, data);
				} else {
					if (!isUping) {
						barEXP.value = data.exp / (float)data.max_exp;
                        txtEXP.text = data.exp + "/" + data.max_exp;;
					}
				}
			} else {
				exp = last_maxexp - last_exp + data.exp;
				RestartExpRoll (exp, data);
			}
		}
        // These must be written after RestartExpRoll, because the coroutine's first step runs at
        // once and reads the previous last_exp and last_maxexp as its start.
        last_exp = data.exp;
        last_maxexp = data.max_exp;
        last_lv = data.lv;
        this.txtSelfHP.text = string.Format(data.hp + "/" + data.hp_lim);
        this.txtSelfMP.text = string.Format(data.mp + "/" + data.mp_lim);
        this.txtSelfSTA.text = string.Format(data.sta + "/" + STALimit.ToString());
        this.txtSelfLV.text = data.lv.ToString();
        // A VIP value of 98 also shows tempVipMark; a negative value leaves both marks as they
        // were.
        if (data.vip >= 0) {
            vipMark.SetActive(true);
            txtVIPLV.text = data.vip.ToString();
            if (data.vip == 98)
            {
                tempVipMark.gameObject.SetActive(true);
            }
            else {
                tempVipMark.gameObject.SetActive(false);
            }
        }
        // The first power value rolls at once; a rise waits 3.5 seconds in UpdatePower, while a
        // drop rolls immediately.
        if (mPower == 0)
        {
            mPower = data.power;
            this.rollPower.gameObject.SetActive(true);
            this.txtPower.text = string.Empty;
            this.rollPower.RollNumber((uint)data.power);
        }
        else if (mPower != data.power)
        {
            if (mPower < data.power)
            {
                this.StartCoroutine(UpdatePower());
            }
            else
            {
                this.rollPower.gameObject.SetActive(true);
                this.txtPower.text = string.Empty;
                this.rollPower.RollNumber((uint)data.power);

            }
            mPower = data.power;
        }
        txtMoney.text = SimpleCalculator.FormatNum_Tenthousand(data.gold);

        // Every update records the player as the last login role and server and saves local data.
        RoleSnapshot role = new RoleSnapshot();
        role.career = PlayerManager.me.career;
        role.level = (byte)PlayerManager.me.lv;
        role.sex = PlayerManager.me.sex;
        role.user_id = PlayerManager.me.id;
        role.user_name = PlayerManager.me.nick_name;
        SettingManager.instance.SetLastLoginRole(role);
        SettingManager.instance.SetLastLoginServer(ManagerTemplate<PlayerManager>.instance.playerServerInfo);
        SettingManager.instance.localDataManager.Save();
    }

    IEnumerator UpdatePower()
    {
        // After the wait it rolls to the player's current power, not to the value from the update
        // that started it.
        yield return new WaitForSeconds(3.5f);

        this.rollPower.gameObject.SetActive(true);
        this.txtPower.text = string.Empty;
        this.rollPower.RollNumber(PlayerManager.me.power);
    }

    public void OnRollPowerFinish()
    {

        this.rollPower.gameObject.SetActive(false);

        // Shows "0" when PlayerManager.me is null.
        this.txtPower.text = PlayerManager.me == null ? "0" : PlayerManager.me.power.ToString();
    }
}
