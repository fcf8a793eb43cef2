/*
 * Shows one entry of the single-recharge activity. SetInfo fills it from its config row and the
 * server's state for it. Reward slots are created only as needed, reused between calls, and hidden
 * when the list gets shorter. The recharge and claim buttons follow p_state: 0 shows recharge, 1
 * an enabled claim button, and 2 a disabled one with a different label. Clicks then send the claim
 * request or start a recharge.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using NetProtocol;
using PrireLin.Managers;

/// <summary>
/// One entry of the single-recharge activity: its description, its reward items (those for the
/// player's career and sex), a button to recharge the amount and one to claim the reward.
/// </summary>
public class SingleRewardItem : MonoBehaviour
{
    public GameObject icopos;
    public UILabel nDesRewardtxt;
    public UIButton nGetRewardBt;
    public UIButton nRewardBt;
    public UILabel nRewardLabel;

    RechargeConsumeActivityRewardData _cfginfo = null;
    ActInfo _respinfo = null;
    List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();

    void Start()
    {
        // Both handlers read the fields that SetInfo fills in; until SetInfo is called, clicks do
        // nothing.
        Pool.GetComponent<UIEventListener>(nGetRewardBt).onClick = RechargeBt;
        Pool.GetComponent<UIEventListener>(nRewardBt).onClick = OnClickRewardBt;
    }

    /// <summary>
    /// Claims a claimable entry (p_state 1).
    /// </summary>
    void OnClickRewardBt(GameObject go)
    {
        if (_respinfo != null && _respinfo.p_state == 1)
        {
            SingleChargeActivityRewardReq req = new SingleChargeActivityRewardReq();
            // The entry id goes into the request as a byte.
            req.id = (byte)_respinfo.id;
            ProtocolManager.instance.SendMessage(CommandCode.SINGLE_CHARGE_ACTIVITY_REWARD_REQ, req);
        }
    }

    private void RechargeBt(GameObject go)
    {
        if (_cfginfo != null)
        {
            // Uses only the first condition and passes its value times 100, so a value of 6
            // becomes 600. The config must have at least one condition.
            ManagerTemplate<RechargeManager>.instance.RechargeRmb(_cfginfo.conditions[0].value * 100);
        }
    }

    public void SetInfo(RechargeConsumeActivityRewardData cfg, ActInfo resp)
    {
        _cfginfo = cfg;
        _respinfo = resp;
        nDesRewardtxt.text = cfg.desc;
        int count = 0;
        for (int i = 0; i < cfg.rewardGoods.Count; i++)
        {
            Goodscfg goodCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.rewardGoods[i].goodsId);
            // A career or sex of 0 in the item config matches every player; any other value must
            // equal the player's own.
            if (goodCfg == null || (goodCfg.career != PlayerManager.me.career && goodCfg.career != 0)
                || (goodCfg.sex != PlayerManager.me.sex && goodCfg.sex != 0))
            {
                continue;
            }
            // A new slot is made only when there are more shown rewards than slots so far. Slot n
            // sits n*120 to the right of icopos.
            if (nRewardsGood.Count <= count)
            {
                Vector3 v3 = icopos.transform.localPosition;
                v3.x = v3.x + count * 120;
                CommonItemSlot slot = ManagerTemplate<UIManager>.instance.createItemSlot(icopos, UIManager.ObjectType.OT_ITEM);
                slot.gameObject.transform.localPosition = v3;
                nRewardsGood.Add(slot);
            }
            CommonItemSlot temp = nRewardsGood[count];
            temp.UpdateSlotWithNum(cfg.rewardGoods[i].goodsId, Vector3.zero, cfg.rewardGoods[i].number, temp.txtItemName);
            temp.gameObject.SetActive(true);
            count++;
        }
        // Slots left over from an earlier, longer reward list are hidden, not destroyed.
        for (int i = count; i < nRewardsGood.Count; i++)
        {
            nRewardsGood[i].gameObject.SetActive(false);
        }
        nGetRewardBt.gameObject.SetActive(resp.p_state == 0);
        nRewardBt.gameObject.SetActive(resp.p_state != 0);
        // In state 2 the claim button stays visible but disabled, and its label changes.
        nRewardBt.isEnabled = resp.p_state != 2;
        nRewardLabel.text = resp.p_state == 2 ? "已领取" : "领   取";
    }
}
