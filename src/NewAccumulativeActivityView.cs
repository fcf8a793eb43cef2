/*
 * Shows a cumulative recharge (type 2) or consumption activity: the total amount, the date range,
 * reward rows with claimed ones last, and threshold holes along a progress bar. UpdateView looks
 * up the manager's data for its type, merges the config's reward ids with the server statuses and
 * hands them to updateItems. The static mCurShowPlane remembers the last view updated, so
 * UpdateMySelf can refresh it while it is active. NewAccumulativeActivityViewEx forwards its own
 * panel update to the view inside its ClonePrefab, passing its stored type.
 */
using System.Collections.Generic;
using Config;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

internal class NewAccumulativeActivityView : NewActivityChild
{
    public UILabel moneyLab;
    public UILabel activityDateLab;
    public UIButton rechargeBtn;
    public UIProgressBar bar;
    public UILabel activityDescLab;

    private CumulativeRechargeConsumeInfo resp;
    public UIGrid itemList;
    public GameObject itemPrefab;
    // hole资源
    public GameObject holePrefab;
    // 充值台子
    public UIGrid holeList;

    /// <summary>
    /// Shared across instances and set by each UpdateView call.
    /// </summary>
    static NewAccumulativeActivityView mCurShowPlane = null;
    private int mCurType = 0;

	// 物品列表
	Dictionary<int, NewActivityRechargeHole> holeDic = new Dictionary<int, NewActivityRechargeHole>();
	List<NewAccumulativeActItem> itemDic = new List<NewAccumulativeActItem>();

    private void Start()
    {
        Pool.GetComponent<UIEventListener>(this.rechargeBtn).onClick = delegate(GameObject e)
		{
			Facade.Instance.SendNotification("recharge_show_panel", null);
        };
    }


    #region 静态刷新方法
    public static void UpdateMySelf()
    {
        // Nothing happens when no view has been updated yet or when it is inactive in the
        // hierarchy.
        if (mCurShowPlane == null || mCurShowPlane.gameObject == null)
            return;
        if (mCurShowPlane.gameObject.activeInHierarchy == false)
            return;

        mCurShowPlane.UpdateView(mCurShowPlane.mCurType);
    }
    #endregion

    public void UpdateView(int type)
	{
        mCurShowPlane = this;
        mCurType = type;
        resp = getData(type);
        // No data for this type leaves the view unchanged.
        if (resp == null)
        {
            return;
        }

        if (resp.type == 2)
        {
            activityDescLab.text = "活动期间累计充值：";
            moneyLab.text = "[00ff00]" + resp.amount.ToString() + "[ffd200]元[-]";
        }
        else
        {
            activityDescLab.text = "活动期间累计消费：";
            moneyLab.text = "[00ff00]" + resp.amount.ToString() + "[ffd200]元宝[-]";
        }
        activityDateLab.text = "活动时间：" + ManagerTemplate<TimeManager>.instance.GetDateMD(resp.start_time) + "~" + ManagerTemplate<TimeManager>.instance.GetDateMD(resp.end_time);
        OperateActivityData data = NewActivityManager.instance.operateActivityConfigTbl.data.Find(e => e.id == resp.activity_id);

        NewActivityReward[] rewards = new NewActivityReward[data.rewards.Count];
        int index = 0;
        data.rewards.ForEach(e =>
        {
            NewActivityReward reward = new NewActivityReward();
            reward.id = e;
            // Rewards missing from a non-empty server list keep the status of a freshly created
            // NewActivityReward, and an empty or null list sets 0.
            if (resp.rewards != null && resp.rewards.Length > 0)
            {
                int _index = 0;

                while (_index < resp.rewards.Length)
                {
                    if (reward.id == resp.rewards[_index].id)
                    {
                        reward.status = resp.rewards[_index].status;
                        break;
                    }
                    _index++;
                }
            }
            else
            {
                reward.status = 0;
            }
            rewards[index++] = reward;
        });
        updateItems(rewards);
    }

    protected override void OnUpdatePanel()
    {

    }

    private void updateItems(NewActivityReward[] rewards)
    {
        float normalBarValue = 0;
        float width = 840f;

        // Bar positions use a 0 to 840 scale where hole i is at (startWidth + i*cellWidth)/840, so
        // the last hole lands at 1.0. E.g. cellWidth 200 with four rewards gives a total of 600,
        // startWidth 240, and fractions 0.29, 0.52, 0.76 and 1.0.
        float totalIconWidth = holeList.cellWidth * (rewards.Length - 1);
        float startWidth = width - totalIconWidth;
        float lastVal = 0;

        holeList.transform.localPosition = new Vector3(startWidth - 420, 10);

        List<NewActivityReward> sortItems = new List<NewActivityReward>(rewards);
        // Claimed rewards get 1000 added to their id so they sort after unclaimed ones, e.g.
        // claimed id 3 becomes 1003 and follows unclaimed id 5. This holds while ids stay below
        // 1000.
        sortItems.Sort((NewActivityReward sp1, NewActivityReward sp2) => {
            int x = sp1.id;
            if (sp1.status == 2)
            {
                x += 1000;
            }
            int y = sp2.id;
            if (sp2.status == 2)
            {
                y += 1000;
            }
            return x - y;
        });

        for (int i = 0; i < sortItems.Count; i++)
        {
            NewActivityReward reward = sortItems[i];
            OperateActivityRewardData cfgReward = NewActivityManager.instance.operateActivityrewardTbl.data.Find(e => e.id == reward.id);

            NewAccumulativeActItem item = null;
            // Item rows are reused by sorted position, and new ones are created only when the list
            // grows.
            if (itemDic.Count <= i)
            {
                GameObject itemObj = NGUITools.AddChild(itemList.gameObject, itemPrefab);
                item = itemObj.GetComponent<NewAccumulativeActItem>();
                itemDic.Add(item);
            }
            else
            {
                item = itemDic[i];
            }
            item.activityType = (byte)resp.type;
            item.activity_id = resp.activity_id;
            item.updateInfo(reward, cfgReward);
        }

        // Holes follow the rewards in config order and are keyed by reward id, with lastVal
        // carrying the previous threshold.
        for (int i = 0; i < rewards.Length; i++)
        {
            NewActivityReward reward = rewards[i];
            OperateActivityRewardData cfgReward = NewActivityManager.instance.operateActivityrewardTbl.data.Find(e => e.id == reward.id);

            NewActivityRechargeHole hole = null;
            if (!holeDic.ContainsKey(reward.id))
            {
                GameObject holeObj = NGUITools.AddChild(holeList.gameObject, holePrefab);
                hole = holeObj.GetComponent<NewActivityRechargeHole>();
                holeDic[reward.id] = hole;
            }
            else
            {
                hole = holeDic[reward.id];
            }

            int iValue = cfgReward.conditions[0].value;
            bool isCanGet = resp.amount >= iValue;

            float localBarVal = 0;
            float barVal = 0;
            // A normalBarValue of 0 means not yet set. Only the first unreached threshold sets it,
            // and only when the amount is positive.
            if (!isCanGet && normalBarValue == 0)
            {
                if (resp.amount > 0)
                {
                    float iW = 0;
                    if (i != 0)
                    {
                        iW = (i - 1) * holeList.cellWidth + startWidth;
                        localBarVal = iW / width;
                    }
                    else
                    {
                        localBarVal = 0;
                    }

                    iW = i * holeList.cellWidth + startWidth;
                    barVal = iW / width;


                    // The bar fills between the previous hole and this one in proportion to
                    // progress. E.g. with the holes above, thresholds 100, 300, 600 and 1000 and
                    // an amount of 450, i=2 gives 0.524 + (450-300)/(600-300) × (0.762-0.524) ≈
                    // 0.643.
                    float process = (float)(resp.amount - lastVal) / (float)(iValue - lastVal);

                    float cha = barVal - localBarVal;

                    localBarVal = localBarVal + process * cha;
                    normalBarValue = localBarVal;
                }
            }
            lastVal = iValue;
            hole.Init(iValue, isCanGet);
        }

        // A positive amount that reached every threshold fills the bar, and an amount of 0 leaves
        // it empty.
        if (resp.amount > 0 && normalBarValue == 0)
        {
            normalBarValue = 1f;
        }

        bar.value = normalBarValue;
    }

    private void updateBar()
    {
    }

    /// <summary>
    /// Returns the manager's entry for this type, or null when there is none.
    /// </summary>
    public CumulativeRechargeConsumeInfo getData(int type = 0)
    {
        if (NewActivityManager.instance.nCumulativeRechargeConsumeInfoResp.ContainsKey(type))
        {
            return NewActivityManager.instance.nCumulativeRechargeConsumeInfoResp[type];
        }

        return null;
    }
}

//累计消费 和 累计充值附加类
class NewAccumulativeActivityViewEx : NewActivityChild
{
    /// <summary>
    /// The type passed to UpdateView each time this child is updated.
    /// </summary>
    public int _nType = 0;
    public ClonePrefab nNewActivity;
    protected override void OnUpdatePanel()
    {
        ((NewAccumulativeActivityView)nNewActivity.instance).UpdateView(_nType);
    }
}
