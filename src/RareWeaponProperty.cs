/*
 * Drives one rare weapon's practice panel: level, stars, progress slider, attribute text with a
 * next-level preview, activation requirements and the practice cost. SetInfo must run first,
 * because it caches the practice config and weapon info, fills the labels, and sets the isCanUp
 * and isCanActive flags that the button handlers check. The practice and activate buttons send
 * request objects through a RareWeaponCommand.NAME notification, and the refresh button raises
 * RARE_WEAPON_GOTO_REFRESH for the mediator. SuipiComp, called from the mediator, re-evaluates
 * only the cost label against the cached config. Levels are combined as stage * 10 + lv
 * throughout.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using NetProtocol;
using Config;
using PrireLin.Managers;

public class RareWeaponProperty : MonoBehaviour
{
    public List<GameObject> nStarsList = new List<GameObject>();

    public UILabel nPowerLabel;
    public UILabel nPropertyLabel;
    public UILabel nLevelLabel;
    public UILabel nActiveConditionLabel;
    public UILabel nMoneyLabel;
    public UILabel nSliderProcess;

    public UISprite nMoneySp;
    public UISlider nSlider;
    public UIGrid nGrid;

    public UIButton nPraticeBt;
    public UIButton nActiveBt;
    public UIButton nGotoRefreshPanelBt;

    public GameObject nStarsObj;
    public GameObject nPraticeObj;
    public GameObject nActLabelObj;

    /// <summary>
    /// Numeral words for indices 0 to 10, used to print stage and level. Each lookup below is
    /// bounds-checked against its length first.
    /// </summary>
    string[] buff = new string[] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };

    /// <summary>
    /// isCanUp is set by SetInfo and SuipiComp from the practice cost, and isCanActive by
    /// ActiveConditionString from the activation needs. When a flag is false, the click handler
    /// shows a shortage tip instead of sending.
    /// </summary>
    bool isCanUp;
    bool isCanActive;

    private PraticeGodWeaponDataCfg _pracfg;
    private GodWeaponInfo _respinfo;

    /// <summary>
    /// Wires the three buttons. Their handlers check _pracfg and skip the request while SetInfo has
    /// not yet cached it.
    /// </summary>
    private void Start()
    {
        UIEventListener.Get(nPraticeBt.gameObject).onClick = OnClickUpBt;
        UIEventListener.Get(nActiveBt.gameObject).onClick = OnClickActiveBt;
        UIEventListener.Get(nGotoRefreshPanelBt.gameObject).onClick = OnClickRefreshPanelBt;
    }

    /// <summary>
    /// Sets the manager's isNeighboodCom flag just before notifying, and only when both a config
    /// and weapon info are cached.
    /// </summary>
    private void OnClickRefreshPanelBt(GameObject go)
    {
        if (_pracfg != null)
        {
            GodWeaponInfo resp = _respinfo;
            if (resp != null)
            {
                ManagerTemplate<CrossServiceBattleManager>.instance.isNeighboodCom = true;
                Facade.Instance.SendNotification(RareWeaponNotes.RARE_WEAPON_GOTO_REFRESH);
            }
        }
    }

    private void OnClickActiveBt(GameObject go)
    {
        if(isCanActive)
        {
            if (_pracfg != null)
            {
                GodWeaponActReq req = new GodWeaponActReq();
                req.cfg_id = _pracfg.id;
                Facade.Instance.SendNotification(RareWeaponCommand.NAME, req, RareWeaponNotes.RARE_WEAPON_ACTIVE_REQ);
            }
        }
        else
        {
            TipsManager.ShowTip("材料不足，无法激活.");
        }
    }

    private void OnClickUpBt(GameObject go)
    {
        if (isCanUp)
        {
            if (_pracfg != null)
            {
                GodWeaponInfo resp = _respinfo;
                if (resp != null)
                {
                    // Stops at the cap. With maxLv 50, stage 5 lv 0 gives 50, so nothing is sent.
                    // If no info is cached, the check is skipped and the request still goes out.
                    if (resp.lv + resp.stage * 10 >= _pracfg.maxLv)
                    {
                        return;
                    }
                }
                GodWeaponUpReq _req = new GodWeaponUpReq();
                _req.cfg_id = _pracfg.id;
                Facade.Instance.SendNotification(RareWeaponCommand.NAME, _req, RareWeaponNotes.RARE_WEAPON_PRATICE_REQ);
            }
        }
        else
        {
            TipsManager.ShowTip("材料不足，无法升级.");
        }
    }

    /// <summary>
    /// Searches the full reply linearly for the entry whose cfg_id matches. Returns null for an
    /// empty list or when there is no match.
    /// </summary>
    private GodWeaponInfo GetOldResp(GodWeaponInfoResp allresp, int id)
    {
        if (allresp.god_weapons.Length > 0)
        {
            for (int i = 0; i < allresp.god_weapons.Length; i ++)
            {
                if(allresp.god_weapons[i].cfg_id == id)
                {
                    return allresp.god_weapons[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Must be called before any button is used. allresp supplies the other weapons for the
    /// activation requirements, and power_sunny is shown as given.
    /// </summary>
    public void SetInfo(GodWeaponInfo resp, ActiveGodWeaponDataCfg activecfg, PraticeGodWeaponDataCfg pracfg, GodWeaponInfoResp allresp,int power_sunny)
    {
        _pracfg = pracfg;
        _respinfo = resp;
        nPowerLabel.text = power_sunny.ToString();
        nActiveConditionLabel.text = ActiveConditionString(resp, activecfg, allresp);

        // This finds the last weapon with state 1, or index 0 if none has state 1; the property
        // text and level label below use the selected weapon instead.
        int id = 0;
        for (int i = 0; i < allresp.god_weapons.Length; i++)
        {
            if(allresp.god_weapons[i].state == 1)
            {
                id = i;
            }
        }
        // Level used to fetch the config shown as current. A weapon at stage 0 lv 0 is looked up
        // at level 1, because 0 is raised to 1.
        GodWeaponInfo oldresp = resp;
        int lv = oldresp.lv + oldresp.stage * 10;
        if (lv == 0)
            lv += 1;
        PraticeGodWeaponDataCfg oldcfg = ManagerTemplate<CrossServiceBattleManager>.instance.GetPracticeRareWeaponCfg(oldresp.cfg_id, lv);
        // nPropertyString also writes nLevelLabel as a side effect, so the level label's text is
        // filled here and only its visibility is set next.
        nPropertyLabel.text = nPropertyString(oldcfg, oldresp);
        nLevelLabel.gameObject.SetActive(resp.state == 1);

        // At the cap the practice block is hidden and the refresh button is shown. Below the cap
        // the practice block appears only for an active weapon (state 1).
        bool shengxing = resp.lv + resp.stage * 10 >= pracfg.maxLv;
        nPraticeObj.gameObject.SetActive(resp.state == 1 && !shengxing);
        nGotoRefreshPanelBt.gameObject.SetActive(shengxing);


        // Progress counts within the current stage only: lv 3 shows 3/10 and a slider value of
        // 0.3.
        nSliderProcess.text = resp.lv + "/" + 10;
        nSlider.value = resp.lv / 10.0f;
        nStarsObj.SetActive((resp.stage > 0));

        nActLabelObj.SetActive(resp.state == 0);
        PlayerAllInfo myInfo = PlayerManager.me;
        string color = "[ff0000]";
        // Only the first currency entry of the practice cost is checked, so costCurrencys needs at
        // least one entry. The count turns green when the player's god_weapon balance covers it.
        if (myInfo.god_weapon >= pracfg.costCurrencys[0].num)
        {
            isCanUp = true;
            color = "[00ff00]";
        }
        else
        {
            isCanUp = false;
        }

        nMoneyLabel.text = color + myInfo.god_weapon + "/" + pracfg.costCurrencys[0].num;
        ManagerTemplate<AniResManager>.instance.SetItemIcon(nMoneySp, "299966");

        // Stars below the stage are lit: stage 2 lights indices 0 and 1 and hides the rest. The
        // grid is then repositioned to lay out the visible stars.
        for (int i = 0; i < nStarsList.Count; i++)
        {
            if (i < resp.stage)
            {
                nStarsList[i].SetActive(true);
            }
            else
            {
                nStarsList[i].SetActive(false);
            }
        }

        nGrid.Reposition();
    }

    /// <summary>
    /// Builds the current attribute lines from _cfg. Below the total from GetTotalRareWeapon, it
    /// also builds the next level's attributes for the arrow preview. Values are copied into new
    /// list entries because Property2 rewrites propertyType in place, which would otherwise alter
    /// the config's own entries.
    /// </summary>
    private string nPropertyString(PraticeGodWeaponDataCfg _cfg, GodWeaponInfo _resp)
    {
        string result = string.Empty;
        string addstr = string.Empty;

        List<GodEquipPropertyList> nowpp = new List<GodEquipPropertyList>();
        List<GodEquipPropertyList> nextpp = new List<GodEquipPropertyList>();

        for (int i = 0; i < _cfg.allAttr.Count; i++)
        {
            GodEquipPropertyList newpp = new GodEquipPropertyList();
            newpp.propertyType = _cfg.allAttr[i].propertyType;
            newpp.propertyValue = _cfg.allAttr[i].propertyValue;
            nowpp.Add(newpp);
        }

        string nextstring = string.Empty;
        int maxlv = ManagerTemplate<CrossServiceBattleManager>.instance.GetTotalRareWeapon(_cfg.id);
        int curlv = _resp.lv + _resp.stage * 10;
        if (curlv < maxlv)
        {
            // The next config is the one at curlv + 1. If it is missing, nextpp stays empty and no
            // arrow values are printed.
            PraticeGodWeaponDataCfg NextCfg = ManagerTemplate<CrossServiceBattleManager>.instance.GetPracticeRareWeaponCfg(_resp.cfg_id, curlv + 1);
            if (NextCfg != null)
            {
                for (int j = 0; j < NextCfg.allAttr.Count; j++)
                {
                    GodEquipPropertyList newpp = new GodEquipPropertyList();
                    newpp.propertyType = NextCfg.allAttr[j].propertyType;
                    newpp.propertyValue = NextCfg.allAttr[j].propertyValue;
                    nextpp.Add(newpp);
                }
            }

            // At lv 9 the next step rolls into the next stage at level zero, so stage 2 lv 9
            // previews stage 3 level 0. Otherwise stage 2 lv 4 previews stage 2 level 5. The
            // preview stays blank if an index would pass the end of buff.
            if (_resp.lv == 9)
            {
                if (_resp.stage + 1 < buff.Length)
                {
                    nextstring = "[00ff00] → (" + buff[_resp.stage + 1] + "阶零级)[-]";
                }
            }
            else
            {
                if (_resp.stage < buff.Length && _resp.lv + 1 < buff.Length)
                {
                    nextstring = "[00ff00] → (" + buff[_resp.stage] + "阶" + buff[_resp.lv + 1] + "级)[-]";
                }
            }
        }

        result = PropertyMachine(nowpp, nextpp);


        // Writes nLevelLabel directly and appends the preview built above. If stage or lv is
        // outside buff's range, the label keeps its previous text.
        if (_resp.stage < buff.Length && _resp.lv < buff.Length)
        {
            nLevelLabel.text = "[e99201]神兵等级: [-][f3eeb4]" + buff[_resp.stage] + "阶" + buff[_resp.lv] + "级[-]" + nextstring;
        }


        return result;
    }

    /// <summary>
    /// Turns attribute lists into colour-tagged lines. After Property2, a min and max entry of one
    /// attribute carry the same looked-up key, so when they are adjacent they print as one range,
    /// min-max, and i skips past the pair. Next values are taken from the same index as the current
    /// ones. With an empty next list, no arrow is added.
    /// </summary>
    private string PropertyMachine(List<GodEquipPropertyList> Property, List<GodEquipPropertyList> NextProperty)
    {
        string str = string.Empty;
        Property = Property2(Property);
        NextProperty = Property2(NextProperty);

        for (int i = 0; i < Property.Count; i++)
        {
            if (i + 1 < Property.Count)
            {
                if(Property[i].propertyType == Property[i+1].propertyType)
                {
                    if (NextProperty.Count > 0)
                    {
                        str += "[e99201]" + Property[i].propertyType + "[-][f3eeb4]" + Property[i].propertyValue + "-" + Property[i + 1].propertyValue + "[-] [00ff00] → (" + NextProperty[i].propertyValue + "-" + NextProperty[i + 1].propertyValue + ")[-]\n";
                    }
                    else
                    {
                        str += "[e99201]" + Property[i].propertyType + "[-][f3eeb4]" + Property[i].propertyValue + "-" + Property[i + 1].propertyValue + "[-]\n";
                    }
                    i++;
                }
                else
                {
                    if (NextProperty.Count > 0)
                    {
                        str += "[e99201]" + Property[i].propertyType + "[-][f3eeb4]" + Property[i].propertyValue + " [-][00ff00] → (" + NextProperty[i].propertyValue + ")[-]\n";
                    }
                    else
                    {
                        str += "[e99201]" + Property[i].propertyType + "[-][f3eeb4]" + Property[i].propertyValue + "[-]\n";
                    }
                }
            }
            else
            {
                if (NextProperty.Count > 0)
                {
                    str += "[e99201]" + Property[i].propertyType + "[-][f3eeb4]" + Property[i].propertyValue + " [00ff00] → (" + NextProperty[i].propertyValue + ")[-]\n";
                }
                else
                {
                    str += "[e99201]" + Property[i].propertyType + "[-][f3eeb4]" + Property[i].propertyValue + "[-]\n";
                }
            }
        }
        return str;
    }

    /// <summary>
    /// Replaces each propertyType in place with its display name from OTManager. A key containing
    /// min or max has that part replaced by p, so atk_min and atk_max both become atk_p. Any other
    /// key gets a p_ prefix, so hp becomes p_hp. Returns the same list it was given.
    /// </summary>
    private List<GodEquipPropertyList> Property2(List<GodEquipPropertyList> Property)
    {
        for (int i = 0; i < Property.Count; i++)
        {
            if (Property[i].propertyType.IndexOf("min") != -1)
            {
                Property[i].propertyType = OTManager.instance.GetOT(Property[i].propertyType.Replace("min", "p"));
            }
            else if (Property[i].propertyType.IndexOf("max") != -1)
            {
                Property[i].propertyType = OTManager.instance.GetOT(Property[i].propertyType.Replace("max", "p"));
            }
            else
            {
                Property[i].propertyType = Property[i].propertyType.Insert(0, "p_");
                Property[i].propertyType = OTManager.instance.GetOT(Property[i].propertyType);
            }
        }
        return Property;
    }

    /// <summary>
    /// Builds the activation requirement text only for an inactive weapon (state 0) and otherwise
    /// returns empty. isCanActive starts true, and any unmet row clears it: another weapon's
    /// combined level, an item count, or a currency balance. A requirement whose config or weapon
    /// entry cannot be found is skipped and does not block activation.
    /// </summary>
    private string ActiveConditionString(GodWeaponInfo resp, ActiveGodWeaponDataCfg activecfg, GodWeaponInfoResp allresp)
    {
        string result = string.Empty;
        isCanActive = true;
        if(resp.state == 0)
        {
            ActiveGodWeaponDataCfg cfg;
            string color;
            GodWeaponInfo oldresp;
            int lv;
            Config.Goodscfg goodcfg;
            int count;
            string moneyname;
            string needmoney;
            if (activecfg.activeCond.Count > 0)
            {
                for (int i = 0; i < activecfg.activeCond.Count; i++)
                {
                    cfg = ManagerTemplate<CrossServiceBattleManager>.instance.GetActiveRareWeaponCfg(activecfg.activeCond[i].cfgId);
                    if (cfg != null)
                    {
                        oldresp = GetOldResp(allresp, cfg.id);
                        if (oldresp != null)
                        {
                            color = "[ff0000]";
                            lv = oldresp.stage * 10 + oldresp.lv;
                            // Compares the combined level with the requirement: stage 1 lv 5 gives
                            // 15, which meets a requirement of 15.
                            if (lv >= activecfg.activeCond[i].lv)
                            {
                                color = "[00ff00]";
                            }
                            else
                            {
                                isCanActive = false;
                            }
                            result += cfg.name + ": " + color + lv + "/" + activecfg.activeCond[i].lv + "[-]等级\n";
                        }
                    }
                }
            }

            if (activecfg.costGoods.Count > 0)
            {
                for (int i = 0; i < activecfg.costGoods.Count; i++)
                {
                    goodcfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(activecfg.costGoods[i].goodsId);
                    if (goodcfg != null)
                    {
                        color = "[ff0000]";
                        count = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(goodcfg.id);
                        if (count >= activecfg.costGoods[i].num)
                        {
                            color = "[00ff00]";
                        }
                        else
                        {
                            isCanActive = false;
                        }
                        result += goodcfg.name + ": " + color + count + "/" + activecfg.costGoods[i].num + "[-]\n";
                    }
                }
            }

            if (activecfg.costCurrencys.Count > 0)
            {
                for (int i = 0; i < activecfg.costCurrencys.Count; i++)
                {
                    moneyname = string.Empty;
                    int money = ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(activecfg.costCurrencys[i].type);
                    // Only three currency types get a name; any other type prints with an empty
                    // name.
                    if (activecfg.costCurrencys[i].type == "bind_coin")
                    {
                        moneyname = "绑定金币";
                    }
                    else if (activecfg.costCurrencys[i].type == "bind_gold")
                    {
                        moneyname = "绑定元宝";
                    }
                    else if (activecfg.costCurrencys[i].type == "gold")
                    {
                        moneyname = "元宝";
                    }
                    color = "[ff0000]";
                    if (money >= activecfg.costCurrencys[i].num)
                    {
                        color = "[00ff00]";
                    }
                    else
                    {
                        isCanActive = false;
                    }

                    needmoney = money.ToString();
                    // Amounts of 100000 or more are shown in units of ten thousand with the
                    // suffix, so 250000 prints as 25 followed by the suffix, while 99999 prints
                    // unchanged.
                    if(money >= 100000)
                    {
                        needmoney = (money *1.0f / 10000) + "万";
                    }
                    string allneed = activecfg.costCurrencys[i].num.ToString();
                    if(activecfg.costCurrencys[i].num >= 100000)
                    {
                        allneed = (activecfg.costCurrencys[i].num * 1.0f / 10000) + "万";
                    }
                    result += moneyname + ": " + color + needmoney + "/" + allneed + "[-]\n";
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Refreshes isCanUp and the practice cost label after the balance changes. It reads _pracfg,
    /// so SetInfo must have run first.
    /// </summary>
    public void SuipiComp()
    {
        PlayerAllInfo myInfo = PlayerManager.me;
        string color = "[ff0000]";
        if (myInfo.god_weapon >= _pracfg.costCurrencys[0].num)
        {
            isCanUp = true;
            color = "[00ff00]";
        }
        else
        {
            isCanUp = false;
        }

        nMoneyLabel.text = color + myInfo.god_weapon + "/" + _pracfg.costCurrencys[0].num;
    }
}
