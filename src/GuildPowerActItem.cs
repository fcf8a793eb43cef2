/*
 * Fills one reward row of the guild power activity: its description, a rank label built from the
 * first condition's rank and the guild name passed in, and item slots for the rewards the current
 * player may receive. Slots are created on demand, kept in a list and reused on later calls.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;

public class GuildPowerActItem : MonoBehaviour 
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
        // The label is cleared first, so a branch that sets no text leaves it blank.
        nRankInfotxt.text = string.Empty;

        // The first condition's value is parsed as an integer rank, so at least one condition must
        // exist and its value must be numeric. Rank 1 gets its own wording; for other ranks an
        // empty name shows the vacant text only when the rank is below 100. For example, rank 3
        // with no guild shows the vacant text, and rank 100 with no guild shows nothing.
        if (int.Parse(cfg.conditions[0].value) == 1)
        {
            //帮会第一
            if (name == string.Empty)
            {
                nRankInfotxt.text = "[00ff00]虚位以待[-]";
            }
            else
            {
                nRankInfotxt.text = "[00ff00]最强帮会【" + name + "】[-]";
            }
            nRankInfotxt.gameObject.SetActive(true);
        }
        else
        {
            //其它排名
            if (name == string.Empty)
            {
                if (int.Parse(cfg.conditions[0].value) < 100)
                {
                    nRankInfotxt.text = "[00ff00]虚位以待[-]";
                }
                else
                {
                    nRankInfotxt.text = string.Empty;
                }
            }
            else
            {
                nRankInfotxt.text = "[00ff00]【" + name + "】[-]";
            }
            nRankInfotxt.gameObject.SetActive(true);
        }

        // Counts only the rewards actually shown, separate from i, so skipped goods leave no gap.
        // For example, with rewards [A for another career, B], B fills slot 0 at icopos's x.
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
                // Slots are spaced 120 units to the right of icopos; slot 2 sits at icopos.x +
                // 240.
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
