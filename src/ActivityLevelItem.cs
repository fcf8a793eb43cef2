/*
 * One row of a condition-based activity reward: a level heading or a description, a pooled list of
 * goods and currency rewards, a claim button and a remaining-count label. The internal SetInfo
 * stores the condition config, the server reward record and the activity id, then the private
 * SetInfo redraws everything from those fields. Activity id 1 is the level-exchange layout with a
 * shared quota; other ids show per-player remaining claims only when the reward type is "n". A
 * click sends the exchange request, then redraws from the stored fields three seconds later.
 */
using System.Collections.Generic;
using Config;
using PrireLin.Managers;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using System.Collections;

public class ActivityLevelItem : MonoBehaviour
{

    public GameObject levelObj;
    public UILabel level;
    // 描述或确认
    public UILabel desc;

    // 奖励
    public PoolViewItem poolReward;
    // 领取按钮
    public UIButton getAward;
    /// <summary>
    /// Cached in Awake from the button's children; SetInfo and DelayShow write the button text
    /// through it.
    /// </summary>
    private UILabel getAwardText;

    /// <summary>
    /// 进度,
    /// 剩余名额/总名额
    /// </summary>
    public UILabel progress;
    private Config.AcitivityConditionData _activityConditionData;
    private ActivityReward _reward;
    private int _activityID;
    void Awake()
    {
        getAwardText = getAward.GetComponentInChildren<UILabel>();
    }

    internal void SetInfo(AcitivityConditionData activityConditionData, NetProtocol.ActivityReward reward , int activityID)
    {
        _activityConditionData = activityConditionData;
        _reward = reward;
        _activityID = activityID;
        SetInfo();
    }
    void SetInfo()
    {
        // Activity id 1 selects the level layout and is also passed to NewActivityManager.CanAward
        // to change how the row is judged.
        var isActLevelExchange = (_activityID == 1);
        if (isActLevelExchange)
        {
            levelObj.SetActive(true);
            level.text = _activityConditionData.conditions[0].value + "级奖励";
            desc.gameObject.SetActive(false);
        }
        else
        {
            levelObj.SetActive(false);
            desc.text = _activityConditionData.desc;
            desc.gameObject.SetActive(true);
        }

        // Goods rewards go in first, then currency rewards turned into goods ids by
        // CurrencyUtil.P2G; invalid goods ids are skipped.
        poolReward.Init();
        _activityConditionData.rewardGoods.ForEach(delegate(ActivityRewardGoods goods)
        {
            if (!ManagerTemplate<ItemManager>.instance.IsValidGoods(goods.goodsId))
			{
				return ;
			}
            CommonItem item = new CommonItem(goods.goodsId, (short)goods.number);
            item.isShowItemName = true;
            item.hasBorder = true;
            var cp= poolReward.Add<ClonePrefab>();
            var itemView = cp.GetObject<CommonItemSlot>();
            itemView.UpdateCommonItemSlot(item);
        });

        _activityConditionData.rewardCurrency.ForEach(delegate(ActivityRewardCurrency currency)
        {
            CommonItem item = new CommonItem(CurrencyUtil.P2G(currency.currency), (short)currency.value);

            item.isShowItemName = true;
            item.hasBorder = true;
            var cp = poolReward.Add<ClonePrefab>();
            var itemView = cp.GetObject<CommonItemSlot>();
            itemView.UpdateCommonItemSlot(item);
        });

        poolReward.Reposition(false);

        // Reassigned on every redraw, so one handler is attached at a time.
        Pool.GetComponent<UIEventListener>(getAward).onClick = delegate(GameObject obj)
        {
            var req = new ExchangeActivityRewardReq();
            req.activity_id = _activityID;
            req.reward_id = _activityConditionData.id;
            Facade.Instance.SendNotification(ActivityCommand.NAME, req, "NEW_ACTIVITY_REQ_REWARD");

            StartCoroutine(DelayShow());
        };


        // The label follows HasAward while the enabled state follows CanAward; the two are set
        // separately.
        bool canAward = ManagerTemplate<NewActivityManager>.instance.CanAward(_activityConditionData, _reward, isActLevelExchange);
		// 如果已领取该奖励
        if (ManagerTemplate<NewActivityManager>.instance.HasAward(_reward))
        {
            getAwardText.text = "已领取";
		}
		else
		{
            getAwardText.text = "领取";
        }

		getAward.isEnabled = canAward;

        if (isActLevelExchange)
        {
            string fontColor = "[00ff00]";
            // Zero or negative remaining quota is shown in red.
            if (_reward.surplus_num <= 0)
            {
                fontColor = "[ff0000]";
            }
            progress.gameObject.SetActive(true);
            progress.text = "[aa7d00]剩余名额:[-]" + fontColor + _reward.surplus_num + "[-][f3e1b3]/" + _reward.total_num + "[-]";
        }
        else
        {
            if (_activityConditionData.rewardType.value != "n")
            {
                progress.gameObject.SetActive(false);
                return;
            }
            // Example: max_reward_times 3 and get_reward_times 1 shows 2 left in green; 3 and 3
            // shows 0 in red.
            var surplus = _reward.max_reward_times - _reward.get_reward_times;
            string fontColor = "[00ff00]";
            if (surplus <= 0)
            {
                fontColor = "[ff0000]";
            }
            progress.text = "[aa7d00]剩余[-]" + fontColor + surplus + "[aa7d00]次" + "[-]";
            
        }
    }

    /// <summary>
    /// Shows a pending label and disables the button for three seconds, then redraws from the
    /// stored fields.
    /// </summary>
    private System.Collections.IEnumerator DelayShow()
    {
        getAwardText.text = "领取中";
        getAward.isEnabled = false;
        yield return new WaitForSeconds(3f);
        SetInfo();
    }
}
