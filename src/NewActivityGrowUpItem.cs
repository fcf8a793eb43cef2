/*
 * One growth-gift row. updateState stores the server state, enables the button only for state 1,
 * hides the whole row once claimed (state 2) and then calls updateVO. updateVO reloads the name,
 * description and reward slots only when the gift id differs from the cached vo. Clicking disables
 * the button and sends the gift type in a claim notification.
 */
using Config;
using NetProtocol;
using UnityEngine;

class NewActivityGrowUpItem : MonoBehaviour
{
    // 文字
    public UILabel typeLabel;
    // 内容
    public UILabel descLabel;
    // 领取按钮
    public UIButton getRewardBtn;

    public PoolViewItem poolReward;


    public CfgGrowGift vo;

    private GrowGiftState _giftState;


    void Awake()
    {
        Pool.GetComponent<UIEventListener>(this.getRewardBtn).onClick = OnGetReward;
    }

    void OnGetReward(GameObject go)
    {
        // Disabled before sending, so further clicks send nothing until updateState enables it
        // again.
        this.getRewardBtn.isEnabled = false;
        PureMVC.Patterns.Facade.Instance.SendNotification(ActivityCommand.NAME, _giftState.type, "GROW_GIFT_GET_REWARD");
    }

    /// <summary>
    /// 是否已经领取
    /// </summary>
    public bool isHasReward()
    {
        return _giftState.state == 2;
    }

    public void updateState(GrowGiftState giftState)
    {
        _giftState = giftState;
        getRewardBtn.isEnabled = giftState.state == 1;
        if (giftState.state == 2)
        {
            getRewardBtn.mLabel.text = "已领取";
            this.gameObject.SetActive(false);
        }
        updateVO();
    }
    

    void updateVO()
    {
        // The lookup and pool rebuild run only for a new id, so repeated state updates keep the
        // existing slots.
        if (this.vo == null || this.vo.id != _giftState.id)
        {
            this.vo = NewActivityManager.instance.growGiftDataTbl.data.Find(e => e.id == _giftState.id);
            this.typeLabel.text = vo.name;
            this.descLabel.text = vo.desc;

            poolReward.Init();
            vo.reward.ForEach(createRewardItem);
            poolReward.Reposition();
        }      
    }

	private void OnEnable()
	{
        // 由于在load完资源后，如果此时已经位于disable状态，不会做reposition处理，所以此处需要做上reposition强制排序
        poolReward.Reposition();
    }

    void createRewardItem(GrowGiftGoods goods)
    {
        if (!ItemManager.instance.IsValidGoods(goods.type))
        {
            return;
        }

        ClonePrefab cell = poolReward.Add<ClonePrefab>();
        CommonItemSlot item = cell.GetObject<CommonItemSlot>();

        CommonItem itemParam = new CommonItem(goods.type, (short)goods.num);
        // The name flag is set on the slot itself rather than on itemParam.
        item.isLocalItemNameShow = true;
        itemParam.hasBorder = true;
        item.UpdateCommonItemSlot(itemParam);
    }
}
