/*
 * Shows one reward tier of an accumulated recharge or consumption activity: a description, its
 * reward goods and a claim button. The owning view sets activityType and calls updateInfo, which
 * rebuilds the goods list only when the tier id changes and sets the button from the server
 * status. Clicking sends an exchange request for the current tier through the ActivityCommand
 * notification.
 */
using UnityEngine;
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;
using Config;

class AccumulativeActItem : MonoBehaviour{
    public UILabel descLab;
    public UIButton getRewardBtn;

    public PoolViewItem poolReward;
    Config.RechargeConsumeActivityRewardData _info;

    public byte activityType;

    void Start()
    {
        // The handler is registered once; OnGetReward reads _info, which only updateInfo sets.
        Pool.GetComponent<UIEventListener>(getRewardBtn).onClick = OnGetReward;
    }

    void OnGetReward(GameObject go)
    {
        NetProtocol.ExchangeAccumulationRewardReq req = new NetProtocol.ExchangeAccumulationRewardReq();
        req.type = activityType;
        // The tier id is narrowed to a byte for the request.
        req.reward_id = (byte)_info.id;
        Facade.Instance.SendNotification(ActivityCommand.NAME, req, "GET_ACCUMULATION_REWARD");
    }

    public void updateInfo(NetProtocol.NewActivityReward reward, Config.RechargeConsumeActivityRewardData info)
    {
        updateReward(info);
        // Only status 1 enables the button; every other status, claimed included, leaves it
        // disabled.
        getRewardBtn.isEnabled = reward.status == 1;
        if (reward.status == (int)NetProtocol.ConsumeItemStatus.EXCHANGE)
        {
            getRewardBtn.mLabel.text = "已领取";
        }
        else
        {
            getRewardBtn.mLabel.text = "领   取";
        }
    }

    private void updateReward(Config.RechargeConsumeActivityRewardData info)
    {
        // With the same tier id as last time the pooled goods are kept, so repeated refreshes do
        // not rebuild the slots.
        if (_info != null && _info.id == info.id)
        {
            return;
        }
        _info = info;
        descLab.text = _info.desc;
        poolReward.Init();
        _info.rewardGoods.ForEach(createRewardItem);
        poolReward.Reposition(false);
    }
    private void createRewardItem(RechargeConsumeActivityRewardGoods goods)
    {
        // Goods the item manager rejects are skipped, so a tier can show fewer slots than
        // rewardGoods has entries.
        if (!ManagerTemplate<ItemManager>.instance.IsValidGoods(goods.goodsId))
        {
            return;
        }
        ClonePrefab cp = poolReward.Add<ClonePrefab>();
        CommonItemSlot item = cp.GetObject<CommonItemSlot>();
        CommonItem citem = new CommonItem(goods.goodsId, (Int16)goods.number);
        citem.isShowItemName = true;
        citem.hasBorder = true;
        item.UpdateCommonItemSlot(citem);
    }
}
