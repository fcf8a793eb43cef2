/*
 * Panel for an accumulated recharge or consumption activity: shows the running total, the date
 * range, one AccumulativeActItem per reward tier and a progress bar with a threshold marker per
 * tier. On enable it reads the cached server response for its nType from NewActivityManager and
 * merges it with the activity config's reward list into per-tier statuses. It then lays out items
 * and markers. Items and markers are created once per reward id and reused on later refreshes.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using System.Collections.Generic;
using Config;

class AccumulativeActivityView : UIViewBase
{
    public UILabel moneyLab;
    public UILabel activityDateLab;
    public UIButton rechargeBtn;
    public UIProgressBar bar;
    public UILabel activityDescLab;

    private NetProtocol.AccumulationActivityResp resp;

    public UIGrid itemList;
    public GameObject itemPrefab;
    public GameObject holePrefab;
    public UIGrid holeList;

    /// <summary>
    /// Set in OnEnable to the most recently enabled view.
    /// </summary>
    public static AccumulativeActivityView nThisMyView;

    public NewActivityManager.ActivityType nType;

    void OnEnable()
    {
        AccumulativeActivityView.nThisMyView = this;
         OnUpdatePanel();

         
    }

    /// <summary>
    /// Markers and items are keyed by reward id so that a refresh reuses the objects made for the
    /// same tier; nitemList holds the same items for hiding.
    /// </summary>
    Dictionary<int, ActivityRechargeHole> holeDic = new Dictionary<int, ActivityRechargeHole>();
    Dictionary<int, AccumulativeActItem> itemDic = new Dictionary<int, AccumulativeActItem>();
    List<AccumulativeActItem> nitemList = new List<AccumulativeActItem>();
    void Start()
    {
        // Opens the recharge panel with a CloseParam naming the open-service panel prefab and the
        // key index derived from this GameObject's name.
        Pool.GetComponent<UIEventListener>(rechargeBtn).onClick =
            delegate(GameObject e)
            {
                CloseParam para = new CloseParam();
                para.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
                para.funEx = OpenServiceComPanel.getKeyIndex(gameObject.name).ToString();
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Recharge/RechargePanel", true, string.Empty, 2, para, 100);
            };
    }
    void RestAll()
    {
        // Hides every item made so far; updateItems re-shows only the tiers in the current config.
        if (nitemList.Count > 0)
        {
            for (int i = 0; i < nitemList.Count; i++)
            {
                nitemList[i].gameObject.SetActive(false);
            }
        }
    }
    public void OnUpdatePanel()
    {
        resp = getData();
        
        // Null when the manager holds no response for this view's activity type.
        if (resp == null)
        {
            // 无活动数据，关闭面板
            gameObject.SetActive(false);
            return;
        }
        // Type 2 uses the recharge wording and currency; every other type uses the consumption
        // wording.
        if (resp.type == 2)
        {
            activityDescLab.text = "活动期间累计充值：";
            moneyLab.text = "[00ff00]" + resp.amount + "[ffd200]元[-]";
        }
        else
        {
            activityDescLab.text = "活动期间累计消费：";
            moneyLab.text = "[00ff00]" + resp.amount + "[ffd200]元宝[-]";
        }

        activityDateLab.text = "活动时间：" + ManagerTemplate<TimeManager>.instance.GetDateMD(resp.start_time)
            + "~" + ManagerTemplate<TimeManager>.instance.GetDateMD(resp.end_time);

        // Items are hidden before the config lookup, so a missing config leaves the panel with no
        // tiers shown.
        RestAll();
        Config.RechargeConsumeActivityConfig activityCfg = 
            ManagerTemplate<NewActivityManager>.instance.GetRechargeConsumeActivityConfig(resp.activity_id);
        if (activityCfg == null)
        {
            return;
        }

        // Builds one entry per config reward id, in config order. Statuses come from the matching
        // server entry; with no server rewards all are UNRECEIVED, and an id with no match keeps
        // the default status of a new NewActivityReward.
        NewActivityReward[] rewards = new NewActivityReward[activityCfg.rewards.Count];
        int index = 0;
        activityCfg.rewards.ForEach(delegate(int id) {
            NetProtocol.NewActivityReward r = new NewActivityReward();
            r.id = id;
            if(resp.rewards != null &&resp.rewards.Length > 0){
                for(int i = 0; i< resp.rewards.Length; i++)
                {
                    if(r.id == resp.rewards[i].id)
                    {
                        r.status = resp.rewards[i].status;
                        break;
                    }
                }
            }else{
                r.status = (int)NetProtocol.ConsumeItemStatus.UNRECEIVED;
            }
            rewards[index++] = r;
        });
        updateItems(rewards);
    }
    private void updateItems(NetProtocol.NewActivityReward[] rewards)
    {
        // Lays the tiers along a bar 840 units wide: the marker list is shifted so its last cell
        // ends at the bar's right end, and the fill is placed between the markers around the first
        // tier not yet reached.
        float percent = 0;
        float total = 840;
        float holeWidth = holeList.cellWidth * (rewards.Length - 1);
        // offset is where the first marker sits. Example: cellWidth 200 and 4 tiers give holeWidth
        // 600 and offset 240, so markers sit at 240, 440, 640 and 840.
        float offset = total - holeWidth;
        float lastVal = 0;
        // Subtracting 420 moves from bar space (0 to 840) to coordinates centred on the parent;
        // with offset 240 the list starts at -180.
        holeList.transform.localPosition = new Vector3(offset - 420, 10);
        for (int i = 0; i < rewards.Length; i++)
        {
            NetProtocol.NewActivityReward reward = rewards[i];
            //累加奖励
            AccumulativeActItem item;
            Config.RechargeConsumeActivityRewardData data =
                ManagerTemplate<NewActivityManager>.instance.GetRechargeConsumeActivityRewardConfig(reward.id);

            if (!itemDic.ContainsKey(reward.id))
            {
                GameObject go = NGUITools.AddChild(itemList.gameObject, itemPrefab);
                item = go.GetComponent<AccumulativeActItem>();
                itemDic[reward.id] = item;
                nitemList.Add(item);
            }
            else
            {
                item = itemDic[reward.id];
            }
            item.activityType = resp.type;
            item.updateInfo(reward, data);
            item.gameObject.SetActive(true);
            //充值礼包进度条
            ActivityRechargeHole hole = null;
            if (!holeDic.ContainsKey(reward.id))
            {
                GameObject go = NGUITools.AddChild(holeList.gameObject, holePrefab);
                hole = go.GetComponent<ActivityRechargeHole>();
                holeDic[reward.id] = hole;
            }
            else
            {
                hole = holeDic[reward.id];
            }

            // A tier's threshold is its first condition value, so every tier's config needs at
            // least one condition.
            int val = data.conditions[0].value;
            bool isFull = resp.amount >= val;
            //显示充值进度条
            float startPos = 0;
            float endPos = 0;
            // Only the first unreached tier sets the fill, since percent is nonzero afterwards.
            // The fill interpolates from the previous marker (or the bar start for tier 0) to this
            // marker. Example with thresholds 100, 300, 600, amount 400 and the layout above: tier
            // 2 gives start 440/840≈0.524, end 640/840≈0.762, ratio (400-300)/(600-300)≈0.333, so
            // the bar is ≈0.603.
            if (!isFull && percent == 0 && resp.amount > 0)
            {
                float pos = 0;
                if (i != 0)
                {
                    pos = (i - 1) * holeList.cellWidth + offset;
                    startPos = pos / total;
                }
                else
                {
                    startPos = 0;
                }
                pos = i * holeList.cellWidth + offset;
                endPos = pos / total;

                float ratio = (float)(resp.amount - lastVal) / (val - lastVal);
                float diff = endPos - startPos;
                startPos += ratio * diff;
                percent = startPos;
            }
            // Kept as the lower bound for the next tier's interpolation.
            lastVal = val;

            hole.Init(val, isFull);
        }
        //设置任务进度条
        if (resp.amount > 0 && percent == 0)
        {
            // When every tier is reached percent is still 0 with a positive amount, so the bar is
            // shown full; an amount of 0 leaves it empty.
            percent = 1f;
        }
        bar.value = percent;
        
    }
    private void updateBar()
    {

    }

    /// <summary>
    /// Picks the response by nType: AccumulativeConsumeAct reads the consumption entry, any other
    /// value reads the recharge entry.
    /// </summary>
    public NetProtocol.AccumulationActivityResp getData()
    {
        // An empty dictionary gives null, as does a dictionary without the requested key.
        if(ManagerTemplate<NewActivityManager>.instance.accumulativeActRespDic.Count == 0){
            return null;
        }
        if (nType == NewActivityManager.ActivityType.AccumulativeConsumeAct)
        {
            return ManagerTemplate<NewActivityManager>.instance.accumulativeActRespDic.ContainsKey((byte)NetProtocol.ActivityType.ConsumeActivity)
                ? ManagerTemplate<NewActivityManager>.instance.accumulativeActRespDic[(byte)NetProtocol.ActivityType.ConsumeActivity] : null;
        }
        else
        {
            return ManagerTemplate<NewActivityManager>.instance.accumulativeActRespDic.ContainsKey((byte)NetProtocol.ActivityType.ChargeActivity)
                ? ManagerTemplate<NewActivityManager>.instance.accumulativeActRespDic[(byte)NetProtocol.ActivityType.ChargeActivity] : null;
        }

    }
}
