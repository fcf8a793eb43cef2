/*
 * Runs the weapon overview screen. Enabling it requests weapon info. UpdatePanel stores the
 * response and opens on the first weapon still below its max level. The left and right buttons
 * step through god_weapons. SetInfo looks up the active and practice configs for the weapon shown,
 * can play a level-change effect, adds up power and fills the info and property panels. It also
 * shares the practice config as ChoiceRareWeaponPra, which the refresh screen reads.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using NetProtocol;
using Config;
using PrireLin.Managers;

public class RareWeaponView : UIViewBase
{
    public UIButton nLeftBt;
    public UIButton nRightBt;
    public RareWeaponProperty nRareProperty;
    public RareWeaponInfo nRareInfo;
    public GameObject nEffectGroupObj;
    public GameObject EffectObj;

    public TweenPosition nTween;

    private GodWeaponInfoResp RespInfo;
    private ActiveGodWeaponDataCfg _activecfg;
    private PraticeGodWeaponDataCfg _praticecfg;
    /// <summary>
    /// maxCfgnum is the last valid index, set by UpdatePanel. curCfgnum is the index on show.
    /// </summary>
    private int maxCfgnum;
    private int curCfgnum;
    /// <summary>
    /// Remember the last weapon and level shown. A value of -1 means nothing has been shown yet.
    /// </summary>
    private int effect_id = -1;
    private int effect_lv = -1;

    void Start () 
	{
        Pool.GetComponent<UIEventListener>(nLeftBt).onClick = ClickLeftBt;
        Pool.GetComponent<UIEventListener>(nRightBt).onClick = ClickRightBt;
    }

    void ClickLeftBt(GameObject go)
    {
        // Also checks against god_weapons, so a stale index can't read past the array.
        if (curCfgnum - 1 >= 0 && curCfgnum - 1 < RespInfo.god_weapons.Length)
        {
            curCfgnum -= 1;
            SetInfo(RespInfo.god_weapons[curCfgnum]);
        }
    }

    void ClickRightBt(GameObject go)
    {
        if (curCfgnum + 1 <= maxCfgnum && curCfgnum + 1 < RespInfo.god_weapons.Length)
        {
            curCfgnum += 1;
            SetInfo(RespInfo.god_weapons[curCfgnum]);
        }
    }

    void OnEnable()
    {
        Facade.Instance.SendNotification(RareWeaponCommand.NAME, null, "RARE_WEAPON_INFO_REQ");
    }

    private void SetInfo(GodWeaponInfo resp)
    {
        _activecfg = CrossServiceBattleManager.instance.GetActiveRareWeaponCfg(resp.cfg_id);
        // Combined level, where each stage counts as 10 levels. For example, stage 2, lv 3 gives
        // 23. A result of 0 is raised to 1 for the config lookup.
        int craftLv = resp.lv + resp.stage * 10;
        if (craftLv == 0)
        {
            craftLv += 1;
        }
        // The effect plays only when the same weapon is shown again at a different level. It does
        // not play on first show or when moving to another weapon.
        if (effect_id != -1 && effect_lv != -1 && effect_id == resp.cfg_id && effect_lv != craftLv)
        {
            GameObject obj = (GameObject)Instantiate(EffectObj);
            obj.transform.parent = EffectObj.transform.parent;
            obj.transform.localPosition = EffectObj.transform.localPosition;
            obj.transform.localScale = EffectObj.transform.localScale;
            obj.SetActive(true);
            obj.GetComponent<RareEffectDestroy>().SetGo();
        }

        effect_id = resp.cfg_id;
        effect_lv = craftLv;
        _praticecfg = CrossServiceBattleManager.instance.GetPracticeRareWeaponCfg(resp.cfg_id, craftLv);
        // If either config is missing, only a log line is written and the panels keep their old
        // content. effect_id and effect_lv have already been updated by then.
        if (_activecfg != null && _praticecfg != null)
        {
            // Power is added up over every weapon in state 1, whichever one is on show.
            int allpower = 0;
            for (int i = 0; i < RespInfo.god_weapons.Length ; i++)
            {
                if (RespInfo.god_weapons[i].state == 1)
                {
                    allpower += RespInfo.god_weapons[i].power;
                }
            }

            nEffectGroupObj.SetActive(resp.state == 1);
            nTween.enabled = resp.state == 1;
            CrossServiceBattleManager.instance.ChoiceRareWeaponPra = _praticecfg;
            nRareInfo.SetInfo(resp, _activecfg, _praticecfg);
            nRareProperty.SetInfo(resp, _activecfg, _praticecfg, RespInfo, allpower);
            // The arrows are hidden at the two ends of the list.
            nRightBt.gameObject.SetActive((curCfgnum < maxCfgnum));
            nLeftBt.gameObject.SetActive((curCfgnum > 0));
        }
        else {
            Debug.Log("........._activecfg != null || _praticecfg != null.........");
        }
        
    }

    public void UpdatePanel(GodWeaponInfoResp Resp)
    {
        if (Resp != null)
        {
            RespInfo = Resp;
            maxCfgnum = Resp.god_weapons.Length - 1;
            GodWeaponInfo Info = GetCurrentResp(Resp);
            if (Info != null)
            {
                SetInfo(Info);
            }
        }
    }

    private GodWeaponInfo GetCurrentResp(GodWeaponInfoResp resp)
    {
        // Picks the first weapon whose practice config exists and whose combined level is below
        // maxLv, or index 0 if none qualifies. Unlike SetInfo, a level of 0 is not raised to 1
        // here.
        if (resp.god_weapons.Length > 0)
        {
            for (int i = 0; i < resp.god_weapons.Length; i++)
            {
                int curlv = resp.god_weapons[i].lv + resp.god_weapons[i].stage * 10;
                PraticeGodWeaponDataCfg cfg = CrossServiceBattleManager.instance.GetPracticeRareWeaponCfg(resp.god_weapons[i].cfg_id, curlv);
                if (cfg != null && curlv < cfg.maxLv)
                {
                    curCfgnum = i;
                    return resp.god_weapons[i];
                }
            }
            curCfgnum = 0;
            return resp.god_weapons[0];
        }
        return null;
    }

}
