/*
 * Fills one reward row: sets the description and creates a single item slot on first use as a
 * template. It then asks UIManager for clones stepped 155 on x for the reward count, and updates
 * each slot from the reward list by index.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using PrireLin.Managers;

public class BloodBossItem : MonoBehaviour
{
    public UILabel nDec;
    public GameObject nItemTempPos;
    private List<CommonItemSlot> mSlot = new List<CommonItemSlot>();

    public void setInfo(KillSepcialBossRewardCfg ksbrc)
    {
        nDec.text = ksbrc.desc;
        if (mSlot.Count == 0)
        {
            mSlot.Add(ManagerTemplate<UIManager>.instance.createItemSlot(nItemTempPos, UIManager.ObjectType.OT_ITEM));    
        }
        ManagerTemplate<UIManager>.instance.getCloneList<CommonItemSlot>(mSlot[0], mSlot[0].gameObject, new Vector3(155f, 0f, 0f), ksbrc.reward.Count, 1, mSlot);

        for (int i = 0; i < mSlot.Count; i++)
        {
            mSlot[i].UpdateCommonItemSlot(ksbrc.reward[i].type, ksbrc.reward[i].num,true);
        }
    }
}
