/*
 * Fills one reward row of the guild ranking activity: description, a leader label only for the
 * rank-1 reward, and item slots for rewards the current player may receive, created on demand and
 * reused on later calls.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;

public class GuildRankActItem : MonoBehaviour 
{
	public GameObject icopos;
    public UILabel nDesRewardtxt;
    public UILabel nRankInfotxt;

	private TimeActivityRewardData _cfginfo;

    private List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();

    /// <summary>
    /// 配置帮会活动赛项名次奖励UI数据
    /// </summary>
    public void SetInfo(TimeActivityRewardData cfg, string name)
    {
        _cfginfo = cfg;

        nDesRewardtxt.text = cfg.desc;
        nRankInfotxt.text = string.Empty;

        // The && short-circuits, so the value is parsed only when the condition type is 6. Other
        // rows keep a blank label without their active state being changed.
        if (cfg.conditions[0].type == 6 && int.Parse(cfg.conditions[0].value) == 1)
        {
            if (name == string.Empty)
            {
                nRankInfotxt.text = "[00ff00]虚位以待[-]";
            }
            else
            {
                nRankInfotxt.text = "[00ff00]当前领先【" + name + "】[-]";
            }
            nRankInfotxt.gameObject.SetActive(true);
        }
        // Counts shown rewards separately from i, so goods skipped by the checks below leave no
        // gap between slots.
        int index = 0;
        //奖励  
        for (int i = 0; i < cfg.rewardGoods.Count; i++)
        {
            Goodscfg goods = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.rewardGoods[i].goodsId);
            if (goods == null)
            {
                continue;
            }
            // A career or sex of 0 passes the filter for every player.
            if (goods.career != PlayerManager.me.career && goods.career != 0)
            {
                continue;
            }
            if (goods.sex != PlayerManager.me.sex && goods.sex != 0)
            {
                continue;
            }
            CommonItemSlot slot = null;
            if (nRewardsGood.Count <= index)
            {
                Vector3 t_v = icopos.transform.localPosition;
                // Slots are spaced 120 units to the right of icopos; slot 1 sits at icopos.x +
                // 120.
                t_v.x = t_v.x + index * 120;
                slot = ManagerTemplate<UIManager>.instance.createItemSlot(icopos, UIManager.ObjectType.OT_ITEM);
                slot.gameObject.transform.localPosition = t_v;
                nRewardsGood.Add(slot);
            }
            else
            {
                slot = nRewardsGood[index];
            }

            nRewardsGood[index].UpdateSlotWithNum(cfg.rewardGoods[i].goodsId, Vector3.zero, cfg.rewardGoods[i].number, nRewardsGood[index].txtItemName, true);

            nRewardsGood[index].border.gameObject.SetActive(true);
            nRewardsGood[index].gameObject.SetActive(true);

            index++;
        }
    }

}
