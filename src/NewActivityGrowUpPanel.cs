/*
 * Lists growth gifts from the manager's state array, keeping one row per gift type and reusing it
 * on later updates. After updating each row it counts the claimed gifts and shows noneText when
 * all are claimed, which includes an empty array since 0 >= 0. It then repositions the pool.
 */
using System.Collections.Generic;
using Config;
using NetProtocol;
using UnityEngine;

class NewActivityGrowUpPanel : NewActivityChild
{
    public PoolViewItem poolItems;

    public UILabel noneText;

    private void Awake()
    {
        // The pool is initialized once here, and rows added later are kept in growGiftDic.
        poolItems.Init();
    }

    // 显示UI界面
    public Dictionary<int, NewActivityGrowUpItem> growGiftDic = new Dictionary<int, NewActivityGrowUpItem>();
    protected override void OnUpdatePanel()
    {
        GrowGiftState[] giftStates = NewActivityManager.instance.growGiftInfoResp.state;

        int hasRewardCount = 0;
        for (int i = 0; i < giftStates.Length; ++i)
        {
            GrowGiftState giftState = giftStates[i];
            NewActivityGrowUpItem item = null;
            if (growGiftDic.ContainsKey(giftState.type))
            {
                item = growGiftDic[giftState.type];
            }
            if (item == null)
            {
                item = poolItems.Add<NewActivityGrowUpItem>();
                growGiftDic[giftState.type] = item;
            }
            item.updateState(giftState);
            if (item.isHasReward())
            {
                hasRewardCount++;
            }
        }

        if (hasRewardCount >= giftStates.Length)
        {
            noneText.gameObject.SetActive(true);
        }
        else
        {
            noneText.gameObject.SetActive(false);
        }

        poolItems.Reposition();

    }
}
