/*
 * One row of the mount activity list. SetInfo stores the config and server entry, shows the target
 * text, and lays out reward icons filtered by the player's career and sex. It then sets the button
 * state, progress bar and progress text from the entry's states. Clicking the claim button sends a
 * reward request through MountManager when p_state is 1 and disables the button; the next SetInfo
 * call sets its state again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Config;
using NetProtocol;

public class MountActRewardItem : MonoBehaviour
{
    public GameObject icopos;

    public UILabel nDesRewardtxt;
    public UIButton nGetRewardBt;
    public UISlider nSlider;
    public UILabel nProcesstxt;
    public UISprite nisOverSp;

    MountActivityCfg _cfginfo;
    MountActivityInfo _respinfo;

    List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();

    void Start()
    {
        Pool.GetComponent<UIEventListener>(nGetRewardBt).onClick = GetRewardBt;
    }

    void GetRewardBt(GameObject go)
    {
        // p_state 1 is the only state that sends the claim; the button is disabled before the
        // request goes out.
        if (_cfginfo != null && _respinfo.p_state == 1)
        {
            nGetRewardBt.isEnabled = false;
            ManagerTemplate<MountManager>.instance.GetRewardReq_MountAct((short)_cfginfo.id);
        }
    }

    public void SetInfo(MountActivityCfg cfg,MountActivityInfo resp)
    {
        _cfginfo = cfg;
        _respinfo = resp;

        nDesRewardtxt.text = cfg.targetDesc;

 
        // j counts rewards that pass the filter, so it indexes slots separately from i.
        int j = 0;
        for (int i = 0; i < cfg.reward.Count; i++)
        {
            Goodscfg preTemp = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.reward[i].type);
            if (preTemp != null)
            {
                if (preTemp.career == PlayerManager.me.career || preTemp.career == 0)
                {
                    if (preTemp.sex == PlayerManager.me.sex || preTemp.sex == 0)
                    {
                        CommonItemSlot itemslot = null;
                        // Slots are created only when needed and then kept; slot j sits 120 units
                        // right of icopos, so the third shown reward is at x + 240.
                        if (nRewardsGood.Count <= j)
                        {
                            Vector3 spostemp = icopos.transform.localPosition;
                            spostemp.x = spostemp.x + j * 120;
                            itemslot = ManagerTemplate<UIManager>.instance.createItemSlot(icopos, UIManager.ObjectType.OT_ITEM);
                            itemslot.gameObject.transform.localPosition = spostemp;
                            nRewardsGood.Add(itemslot);
                        }
                        else
                            itemslot = nRewardsGood[j];

                        nRewardsGood[j].UpdateSlotWithNum(cfg.reward[i].type, Vector3.zero, cfg.reward[i].num, nRewardsGood[j].txtItemName, true);

                        nRewardsGood[j].border.gameObject.SetActive(true);
                        nRewardsGood[j].gameObject.SetActive(true);
                        j++;
                    }
                }
            }
        }

        // Hides slots left from an earlier call that showed more rewards.
        for (int k = j; k < nRewardsGood.Count; k++)
        {
            nRewardsGood[k].gameObject.SetActive(false);
        }

        string tempstr = string.Empty;
        // a_state 1 or 5, or p_state 0 or 2, disables the button; any other combination enables it
        // and colours the progress text green.
        if (_respinfo.a_state == 1 || _respinfo.a_state == 5 || _respinfo.p_state == 0 || _respinfo.p_state == 2)
        {
            nGetRewardBt.isEnabled = false;
        }
        else
        {
            nGetRewardBt.isEnabled = true;
            tempstr = "[00ff00]";        
        }

        // p_state 2 swaps the button for the finished sprite and keeps the text green.
        if (_respinfo.p_state == 2)
        {
            nGetRewardBt.SetButtonLabel("已领取", true);
            tempstr = "[00ff00]";
            nisOverSp.gameObject.SetActive(true);
            nGetRewardBt.gameObject.SetActive(false);
        }
        else
        {
            nisOverSp.gameObject.SetActive(false);
            nGetRewardBt.gameObject.SetActive(true);
        }

        // Example: progress 3 of max 5 gives 0.6; because the division is in floats, a max of 0
        // does not throw.
        nSlider.value = (float)_respinfo.progress / (float)_respinfo.max;
        nProcesstxt.text = tempstr + "( " + _respinfo.progress.ToString() + "/" + _respinfo.max.ToString() + " )[-]";


    }
}
