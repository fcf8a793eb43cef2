/*
 * Fills one reward row from the opening-server reward config: the description label and one item
 * slot per reward goods entry. Slots are made on demand beside icopos, kept in nRewardsGood and
 * reused on later calls, and any left over from a longer earlier list are hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using PrireLin.Managers;

/// <summary>
/// One reward row of an opening-server ranking: its description and reward items; a row with
/// special rewards is a guild ranking's row.
/// </summary>
public class OpenServiceRewardItem : MonoBehaviour
{
    public GameObject icopos;
    public UILabel txtDesc;

    List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();

    public void SetInfo(int rewardId, out bool isGuilds)
    {
        OpenServerActivityRewardConfig cfg = ManagerTemplate<NewActivityManager>.instance.GetOpenServiceRewardInfo(rewardId);
        // Set before the null check because an out parameter must be assigned on every return
        // path.
        isGuilds = false;
        if (cfg == null)
        {
            gameObject.SetActive(false);
            return;
        }
        isGuilds = (cfg.specialRewardGoods != null && cfg.specialRewardGoods.Count > 0)
            || (cfg.specialRewardCurrency != null && cfg.specialRewardCurrency.Count > 0);
        if (txtDesc != null)
        {
            txtDesc.text = cfg.desc;
        }
        int count = 0;
        if (cfg.rewardGoods != null)
        {
            foreach (OpenServerActivityRewardRewardGoods goods in cfg.rewardGoods)
            {
                if (nRewardsGood.Count <= count)
                {
                    Vector3 v3 = icopos.transform.localPosition;
                    // Each new slot is shifted 120 units along x from icopos, so the third slot
                    // (count 2) sits at icopos x + 240.
                    v3.x = v3.x + count * 120;
                    CommonItemSlot slot = ManagerTemplate<UIManager>.instance.createItemSlot(icopos, UIManager.ObjectType.OT_ITEM);
                    slot.gameObject.transform.localPosition = v3;
                    nRewardsGood.Add(slot);
                }
                CommonItemSlot temp = nRewardsGood[count];
                temp.UpdateSlotWithNum(goods.goodsId, Vector3.zero, goods.number, temp.txtItemName);
                temp.gameObject.SetActive(true);
                count++;
            }
        }
        // Hides every slot beyond this config's goods. When rewardGoods is null, count stays 0 and
        // all slots are hidden.
        for (int i = count; i < nRewardsGood.Count; i++)
        {
            nRewardsGood[i].gameObject.SetActive(false);
        }
    }
}
