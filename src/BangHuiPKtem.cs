/*
 * Fills one guild PK reward row from a reward config and a ranking entry. Configs whose first
 * condition is below 100 also show the guild name and honour value. Reward goods are filtered by
 * career and sex into reusable slots placed 120 units apart. The slider shows honour relative to a
 * static maximum that the rank 1 row sets.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using Config;

public class BangHuiPKtem : MonoBehaviour
{
    public GameObject icopos;
    public UILabel nDesRewardtxt;
    public UISlider nSlider;
    public UILabel nProcesstxt;
    public UISprite nisOverSp;
    public UILabel nHonerDec;

    TimeActivityRewardData _cfginfo;
    GuildPkRank _respinfo;
    List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();

    void Start()
    {
    }

    void GetRewardBt(GameObject go)
    {
    }

    /// <summary>
    /// Static, so every row shares it and it keeps its value between panel openings. It stays 1
    /// until a rank 1 entry is shown.
    /// </summary>
    static float maxValue = 1;
    public void SetInfo(TimeActivityRewardData cfg, GuildPkRank resp)
    {
        _cfginfo = cfg;
        _respinfo = resp;
        // A first condition below 100 marks a row that shows the guild name and honour value; a
        // non-numeric value makes int.Parse throw.
        if (int.Parse(cfg.conditions[0].value) < 100)
        {
            nDesRewardtxt.text = cfg.desc + "[ffc529]" + resp.guild_name + "[-]";
            nHonerDec.text = "[ffed29]荣誉值：" + resp.value.ToString() + "[-]";
        }
        else
        {
            nDesRewardtxt.text = cfg.desc;
            nHonerDec.text = string.Empty;
        }
        int rewardcount = 0;
        for (int j = 0; j < cfg.rewardGoods.Count; j++)
        {
            Goodscfg goods = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.rewardGoods[j].goodsId);
            if (goods != null)
            {
                // Career or sex 0 shows the item to any player; otherwise it must match the
                // player.
                if (goods.career == PlayerManager.me.career || goods.career == 0)
                {
                    if (goods.sex == PlayerManager.me.sex || goods.sex == 0)
                    {
                        CommonItemSlot slot = null;
                        if (nRewardsGood.Count <= rewardcount)
                        {
                            Vector3 rewardpos = icopos.transform.localPosition;
                            rewardpos.x = rewardpos.x + rewardcount * 120;
                            slot = ManagerTemplate<UIManager>.instance.createItemSlot(icopos, UIManager.ObjectType.OT_ITEM);
                            slot.gameObject.transform.localPosition = rewardpos;
                            nRewardsGood.Add(slot);
                        }
                        else
                        {
                            slot = nRewardsGood[rewardcount];
                        }
                        nRewardsGood[rewardcount].UpdateSlotWithNum(cfg.rewardGoods[j].goodsId, Vector3.zero, cfg.rewardGoods[j].number, nRewardsGood[rewardcount].txtItemName, true);
                        nRewardsGood[rewardcount].border.gameObject.SetActive(true);
                        nRewardsGood[rewardcount].gameObject.SetActive(true);
                        rewardcount++;
                    }
                }
            }
        }
        string color = string.Empty;
        // The rank 1 row sets the scale to 120% of its own value, so its bar is never full. The
        // other rows reuse that scale, and BangHuiActPK fills rows in list order.
        if (resp.rank == 1)
        {
            maxValue = resp.value * 1.2f;
        }

        // With rank 1 at 500, maxValue is 600: rank 1 shows 0.83 and a rank 2 value of 300 shows
        // 0.5. Padded places have value 0 and show an empty bar.
        nSlider.value = resp.value / maxValue;
        nProcesstxt.text = string.Empty;
    }
}
