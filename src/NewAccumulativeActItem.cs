/*
 * One reward row of the cumulative recharge or consumption view. The view sets activityType and
 * activity_id and then calls updateInfo. updateInfo rebuilds the description and reward slots only
 * when the reward id changes, and sets the claim button from the status. Clicking sends a reward
 * notification carrying the type, reward id and activity id.
 */
using Config;
using NetProtocol;
using UnityEngine;

class NewAccumulativeActItem : MonoBehaviour
{
    // 内容
    public UILabel descLab;
    // 领取按钮
    public UIButton getRewardBtn;
    public GameObject nOverSpr;

	public PoolViewItem poolReward;

    private OperateActivityRewardData _info;
    public byte activityType;
    public short activity_id;


    void Start()
    {
        Pool.GetComponent<UIEventListener>(this.getRewardBtn).onClick = OnGetReward;
    }


    private void OnGetReward(GameObject go)
    {
        AcumulativeConsumeRewardReq m = new AcumulativeConsumeRewardReq();
        m.type = activityType;
        // The reward id is narrowed to a byte.
        m.reward_id = (byte)_info.id;
        m.activity_id = activity_id;
        PureMVC.Patterns.Facade.Instance.SendNotification(ActivityCommand.NAME, m, "NEW_GET_ACCUMULATION_REWARD");
    }

    public void updateInfo(NewActivityReward reward, OperateActivityRewardData info)
    {
        updateReward(info);
        // Only status 1 can be claimed, and status 2 swaps the button for the claimed marker.
        this.getRewardBtn.isEnabled = (reward.status == 1);
        if (reward.status == 2)
        {
            getRewardBtn.gameObject.SetActive(false);
            nOverSpr.SetActive(true);
        }
        else
        {
            getRewardBtn.gameObject.SetActive(true);
            nOverSpr.SetActive(false);
        }
    }


	private void updateReward(OperateActivityRewardData info)
	{
		// The same reward id skips the rebuild, so the pool is not refilled on every refresh.
		if(_info != null && _info.id == info.id)
		{
			return;
		}

		_info = info;

		descLab.text = _info.desc;

		poolReward.Init();
		_info.rewardGoods.ForEach(createRewardItem);
		poolReward.Reposition();
	}

	private void createRewardItem(OperateActivityRewardGoods goods)
	{
		// Goods that ItemManager rejects get no slot.
		if(!ItemManager.instance.IsValidGoods(goods.goodsId))
		{
			return;
		}

		ClonePrefab cell = poolReward.Add<ClonePrefab>();
		CommonItemSlot item = cell.GetObject<CommonItemSlot>();

		CommonItem itemParam = new CommonItem(goods.goodsId, (short)goods.number);
		itemParam.isShowItemName = true;
		itemParam.hasBorder = true;
		item.UpdateCommonItemSlot(itemParam);
	}

}
