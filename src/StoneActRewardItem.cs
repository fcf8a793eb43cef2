/*
 * One row of the gemstone activity list, where progress is the number of claims still available.
 * SetInfo shows the target text and lays out reward icons filtered by career and sex. It enables
 * the claim button only when the activity state is neither 1 nor 5 and progress is above 0, and it
 * colours the count text to match. A click with progress above 0 disables the button and sends a
 * claim request through MountManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Config;
using NetProtocol;

public class StoneActRewardItem : MonoBehaviour
{
    public GameObject icopos;

    public UILabel nDesRewardtxt;
    public UIButton nGetRewardBt;
    public UILabel nTimeLabletxt;

    GemstoneActivityCfg _cfginfo;
    MountActivityInfo _respinfo;

    List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();

    void Start()
    {
        Pool.GetComponent<UIEventListener>(nGetRewardBt).onClick = GetRewardBt;
    }

    void GetRewardBt(GameObject go)
    {
        // The click needs a config and at least one remaining claim.
        if (_cfginfo != null && _respinfo.progress > 0)
        {
            nGetRewardBt.isEnabled = false;
            ManagerTemplate<MountManager>.instance.GetStoneRewardReq((short)_cfginfo.id);
        }
    }

    public void SetInfo(GemstoneActivityCfg cfg, MountActivityInfo resp)
    {
        _cfginfo = cfg;
        _respinfo = resp;

        nDesRewardtxt.text = cfg.targetDesc;

        // j counts rewards that pass the career and sex filter and indexes the slots.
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
                        // Slots are created once and reused; slot j is placed 120 units right of
                        // icopos, so j = 1 sits at x + 120.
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
        // Hides slots left from an earlier call with more rewards.
        for (int k = j; k < nRewardsGood.Count; k++)
        {
            nRewardsGood[k].gameObject.SetActive(false);
        }
        string tempstr = string.Empty;
        // The button starts disabled and is enabled only on the progress-above-0 path.
        nGetRewardBt.isEnabled = false;
        // a_state 1 or 5 colours the count red. With any other state, progress above 0 colours it
        // green, and progress 0 leaves tempstr empty, so the text has no opening colour tag.
        if (_respinfo.a_state == 1 || _respinfo.a_state == 5)
        {
            tempstr = "[ff0000]";
        }
        else
        {     
            if (_respinfo.progress > 0)
            {
                nGetRewardBt.isEnabled = true;
                tempstr = "[00ff00]";
            }         
        }
        // Example: progress 2 in a state other than 1 or 5 shows the count 2 in green with the
        // button enabled.
        nTimeLabletxt.text = tempstr + "可领取次数:" + _respinfo.progress.ToString() + "次[-]";
    }
}
