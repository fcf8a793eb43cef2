/*
 * Renders one daily-recharge reward row: its description, the reward goods the player can use, and
 * either a recharge button or a claim button, depending on p_state. DailyFirstRechargeView calls
 * SetInfo, which stores the config, the server entry and the shared flag that both click handlers
 * read later. SetInfo must therefore run before either button is pressed.
 */
using UnityEngine;
using Config;
using NetProtocol;
using System.Collections.Generic;
using PrireLin.Managers;

/// <summary>
/// 每日首冲元宝
/// </summary>
public class DailyFirstRewardItem : MonoBehaviour {

    public GameObject icopos;
    public UILabel nDesRewardtxt;
    public UIButton nGetRewardBt;
    public UIButton nRewardBt;
    public UILabel nRewardLabel;
    public UISprite nisOverSp;
    
    RechargeConsumeActivityRewardData _cfginfo = null;
    ActInfo _respinfo = null;

    /// <summary>
    /// Item slots are created lazily and reused across SetInfo calls; surplus slots are hidden
    /// rather than destroyed.
    /// </summary>
    List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();
   
    /// <summary>
    /// True when any row in the list has p_state 1 or 2; it disables the recharge button and makes
    /// RechargeBt do nothing.
    /// </summary>
    bool isHasDone;

    // Use this for initialization
	void Start () {
        Pool.GetComponent<UIEventListener>(nGetRewardBt).onClick = RechargeBt;
        Pool.GetComponent<UIEventListener>(nRewardBt).onClick = OnClickRewardBt;
	}
    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="go"></param>
    void OnClickRewardBt(GameObject go)
    {
        // Only a p_state 1 entry sends a request. The id is narrowed to a byte, so only its low 8
        // bits go out in message 20028.
        if (_respinfo.p_state == 1)
        {
            DayChargeActivityRewardReq req = new DayChargeActivityRewardReq();
            req.id = (byte)_respinfo.id;
            ProtocolManager.instance.SendMessage(20028, req);
        }
    }
    /// <summary>
    /// 前往充值
    /// </summary>
    /// <param name="go"></param>
    private void RechargeBt(GameObject go)
    {
        // Passes the first condition's value times 100 (a value of 6 passes 600), so the config
        // needs at least one condition.
        if(_cfginfo != null && !isHasDone)
            ManagerTemplate<RechargeManager>.instance.RechargeRmb(_cfginfo.conditions[0].value * 100);
    }

    public void SetInfo(RechargeConsumeActivityRewardData cfg ,ActInfo resp ,bool misHasDone)
    {
        _cfginfo = cfg;
        _respinfo = resp;
        isHasDone = misHasDone;
     
        nDesRewardtxt.text = cfg.desc;
        int count = 0;
        
        for (int i = 0; i < cfg.rewardGoods.Count;i++ )
        {
            Goodscfg goodCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.rewardGoods[i].goodsId);
            if(goodCfg != null)
            {
                // A good is shown only when its career and sex are each 0 or match the player;
                // skipped goods take no slot.
                if(goodCfg.career == PlayerManager.me.career || goodCfg.career == 0)
                {
                    if(goodCfg.sex == PlayerManager.me.sex || goodCfg.sex == 0)
                    {
                        CommonItemSlot temp = null;
                        if(nRewardsGood.Count <= count)
                        {
                            Vector3 v3 = icopos.transform.localPosition;
                            // Shown goods pack left to right, 120 units apart from icopos; the
                            // third shown good sits 240 to the right.
                            v3.x = v3.x + count * 120;
                            temp = ManagerTemplate<UIManager>.instance.createItemSlot(icopos, UIManager.ObjectType.OT_ITEM);
                            temp.gameObject.transform.localPosition = v3;
                            nRewardsGood.Add(temp);
                        }
                        else
                        {
                            temp = nRewardsGood[count];
                        }

                        nRewardsGood[count].UpdateSlotWithNum(cfg.rewardGoods[i].goodsId, Vector3.zero, cfg.rewardGoods[i].number, nRewardsGood[count].txtItemName);
                        nRewardsGood[count].border.gameObject.SetActive(true);
                        nRewardsGood[count].gameObject.SetActive(true);
                        count++;
                    }
                }
            }    
        }
        for (int k = count; k < nRewardsGood.Count; k++)
        {
            nRewardsGood[k].gameObject.SetActive(false);
        }
        // The recharge button is disabled for a_state 1 or 5, or when some row in the list is
        // already done.
        if (_respinfo.a_state == 1 || _respinfo.a_state == 5 || isHasDone)
        {
            nGetRewardBt.isEnabled = false;
        }
        else
        {
            nGetRewardBt.isEnabled = true;
        }
        // With p_state 0, only the recharge button is visible. Any other p_state shows only the
        // claim button, which at p_state 2 is disabled and labelled as already claimed.
        nRewardBt.gameObject.SetActive(_respinfo.p_state != 0);
 
        nRewardBt.isEnabled = !(_respinfo.p_state == 2);
        if (_respinfo.p_state == 2)
        {
            nRewardLabel.text = "已领取";
        }
        else
        {
            nRewardLabel.text = "领   取";
        }

        nGetRewardBt.gameObject.SetActive(_respinfo.p_state == 0);
    }
}
