using System;
using System.Collections.Generic;

using UnityEngine;

using NetProtocol;
using Config;
using PrireLin.Managers;

/// <summary>
/// Shows one boss-activity reward row. SetInfo stores the config and state and builds item slots
/// only for rewards whose goods config matches the player's career and sex, where 0 matches any. It
/// then sets the claim button, finished mark and progress from the state. Clicking claim sends a
/// request through MountManager only when p_state is 1.
/// </summary>
public class BossActRewardItem : MonoBehaviour
{
    public GameObject icopos;
    public UILabel nDesRewardtxt;
    public UIButton nGetRewardBt;
    public UISlider nSlider;
    public UILabel nProcesstxt;
    public UISprite nisOverSp;
    KillBossActivityCfg _cfginfo;
    MountActivityInfo _respinfo;
    /// <summary>
    /// Grows as needed and never shrinks; slots beyond the current reward count are hidden.
    /// </summary>
    List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();
    // Use this for initialization
	void Start ()
    {
        Pool.GetComponent<UIEventListener>(nGetRewardBt).onClick = GetRewardBt;
	}

    void GetRewardBt(GameObject go)
    {
        // The button is disabled at once, so a second click can't send again before the row is set
        // up again.
        if(_cfginfo!=null && _respinfo.p_state ==1)
        {
            nGetRewardBt.isEnabled = false;
            ManagerTemplate<MountManager>.instance.GetRewardReq((short)_cfginfo.id);
        }
    }

    public void SetInfo(KillBossActivityCfg cfg, MountActivityInfo resp)
    {
        _cfginfo = cfg;
        _respinfo = resp;
        nDesRewardtxt.text = cfg.targetDesc;
        // Counts shown slots, not rewards, so filtered rewards leave no gap. For example, with
        // rewards A, B and C where B is for another career, A and C take slots 0 and 1 at x
        // offsets 0 and 120 from icopos's local position.
        int ictr = 0;

        for (int i = 0; i < cfg.reward.Count; i++)
        {
            Config.Goodscfg tmpGoodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.reward[i].type);
            if (tmpGoodsCfg != null)
            {
                if (tmpGoodsCfg.career == PlayerManager.me.career || tmpGoodsCfg.career == 0)
                {
                    if (tmpGoodsCfg.sex == PlayerManager.me.sex || tmpGoodsCfg.sex == 0)
                    {
                        CommonItemSlot tmpItemMySlot = null;
                        if (nRewardsGood.Count <= ictr)
                        {
                            Vector3 tmPos = icopos.transform.localPosition;
                            tmPos.x += ictr * 120; ;
                            tmpItemMySlot = ManagerTemplate<UIManager>.instance.createItemSlot(icopos, UIManager.ObjectType.OT_ITEM);
                            tmpItemMySlot.gameObject.transform.localPosition = tmPos;
                            nRewardsGood.Add(tmpItemMySlot);
                        }
                        else
                        {
                            tmpItemMySlot = nRewardsGood[ictr];
                        }
                        nRewardsGood[ictr].UpdateSlotWithNum(cfg.reward[i].type, Vector3.zero, cfg.reward[i].num, nRewardsGood[ictr].txtItemName,true);
                        nRewardsGood[ictr].border.gameObject.SetActive(true);
                        nRewardsGood[ictr].gameObject.SetActive(true);
                        ictr++;
                    }
                }
            }
        }

        for (int j = ictr; j < nRewardsGood.Count; j++)
        {
            nRewardsGood[j].gameObject.SetActive(false);
        }

        string strColor = string.Empty;
        // Claiming is enabled only when a_state is neither 1 nor 5 and p_state is neither 0 nor 2;
        // only then is the progress text tinted green.
        if ( _respinfo.a_state == 1 || _respinfo.a_state == 5 || _respinfo.p_state == 0     || _respinfo.p_state == 2)
        {
            nGetRewardBt.isEnabled = false;
        }
        else
        {
            nGetRewardBt.isEnabled = true;
            strColor = "[00ff00]";
        }

        // p_state 2 hides the button, shows the finished sprite and also tints the progress green.
        if(_respinfo.p_state == 2)
        {
            strColor = "[00ff00]";
            nisOverSp.gameObject.SetActive(true);
            nGetRewardBt.gameObject.SetActive(false);
        }
        else
        {
            nisOverSp.gameObject.SetActive(false);
            nGetRewardBt.gameObject.SetActive(true);
        }
        // Casts to float before dividing, so 3 of 10 gives 0.3 and not integer 0.
        nSlider.value = (float)_respinfo.progress / _respinfo.max;
        nProcesstxt.text = strColor + "( " + _respinfo.progress.ToString() + "/" + _respinfo.max.ToString() + " )[-]";
        
    }
}
