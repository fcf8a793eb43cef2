/*
 * Reward slot that turns currency, goods, guild, item and value rewards into a goods id and an
 * amount, then draws them through one CommonItemSlot with optional name and count labels. Each
 * SetData overload fills the shared showInfo and calls Show, so a field an overload does not set,
 * such as number for guild rewards, keeps what the previous call left. The IsShow flags,
 * NumberPrefix and tipsPos are read inside Show and must be set before SetData.
 */
using Common.Manager;
using Config;
using MYLog;
using UnityEngine;

public class TaskAwardItem : UIViewBase
{
    /// <summary>
    /// Reused across SetData calls; number starts at 1.
    /// </summary>
    private ShowInfo showInfo = new ShowInfo();

    public UILabel TxtName;
    public ClonePrefab clonePrefab;
    public GameObject tipsPos;
    public UILabel TxtNumber;

    public string NumberPrefix = string.Empty;

    /// <summary>
    /// Fetched from clonePrefab on each access.
    /// </summary>
    private CommonItemSlot icon
    {
        get { return clonePrefab.GetObject<CommonItemSlot>(true); }
    }

    private bool isShowNumber = true;
    public bool IsShowNumber
    {
        get { return isShowNumber; }
        set { isShowNumber = value; }
    }

    private bool isShowName = true;
    public bool IsShowName
    {
        get { return isShowName; }
        set { isShowName = value; }
    }

    private bool isShowTips = true;
    public bool IsShowTips
    {
        get { return isShowTips; }
        set { isShowTips = value; }
    }

    internal void SetData(TaskRewardDataCurrency taskRewardDataCurrency)
    {
        // Currency names map through CurrencyUtil.P2G, except the two god equipment currencies,
        // which get fixed goods ids.
        showInfo.goods_id = GetGoodsID(taskRewardDataCurrency);
        if (taskRewardDataCurrency.currency == "god_armor")
        {
            showInfo.goods_id = 299986;
        }
        else if (taskRewardDataCurrency.currency == "god_weapon")
        {
            showInfo.goods_id = 299966;
        }
        showInfo.number = taskRewardDataCurrency.count;
        Show();
    }

    internal void SetData(TaskRewardDataGoods taskRewardDataGoods)
    {
        showInfo.goods_id = taskRewardDataGoods.gid;
        showInfo.number = taskRewardDataGoods.number;
        Show();
    }

    internal void SetData(TaskRewardDataGuild taskRewardDataGuild)
    {
        showInfo.goods_id = GetGoodsID(taskRewardDataGuild);
        Show();
    }

    long GetGoodsID(TaskRewardDataGuild taskRewardDataGuild)
    {
        return 0;
    }

    internal void SetData(Config.ItemReward itemReward)
    {
        showInfo.number = itemReward.number;
        showInfo.goods_id = itemReward.gid;
        Show();
    }

    internal void SetData(ValueReward valueReward)
    {
        showInfo.goods_id = GetGoodsID(valueReward);
        Debug.Log(valueReward.valueType + "ddddddddddd");
        showInfo.number = valueReward.number;
        Show();
    }

    void Show()
    {
        CommonItem temp = new CommonItem(showInfo.goods_id, -1);
        temp.itemNameLabel = TxtName;
        temp.isShowItemName = this.IsShowName;
        temp.showTipsPlace = tipsPos;

        icon.UpdateCommonItemSlot(temp);

        if (TxtName != null)
        {
            if (showInfo.name != null)
                TxtName.text = showInfo.name;
            TxtName.gameObject.SetActive(IsShowName);
        }

        // Setting data always makes the slot visible; callers hide unused slots afterwards.
        gameObject.SetActive(true);
        // A zero or negative amount hides the count even when IsShowNumber is true.
        if (showInfo.number <= 0)
        {
            TxtNumber.gameObject.SetActive(false);
        }
        else
        {
            TxtNumber.text = NumberPrefix + GetNumStr(showInfo.number);
            TxtNumber.gameObject.SetActive(IsShowNumber);
        }
    }

    /// <summary>
    /// Amounts of 10000 or more are shown in units of ten thousand with one decimal, e.g. 123456
    /// becomes 12.3万, while 9999 stays 9999.
    /// </summary>
    string GetNumStr(int number)
    {
        if (number >= 10000)
        {
            return (number / 10000f).ToString("#0.0") + "万";
        }

        return number.ToString();
    }

    long GetGoodsID(TaskRewardDataCurrency taskRewardDataCurrency)
    {
        return GetGoodsID(taskRewardDataCurrency.currency);
    }

    long GetGoodsID(ValueReward valueReward)
    {
        return GetGoodsID(valueReward.valueType);
    }
    
    private long GetGoodsID(string valueType)
    {
        return CurrencyUtil.P2G(valueType);
    }

    class ShowInfo
    {
        public long goods_id;
        public string name;
        public int number = 1;
    }
}
