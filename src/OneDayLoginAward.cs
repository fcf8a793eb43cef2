/*
 * One day's card in the daily login reward list. LoginAwardView calls setOneDayLoginPanelDeta with
 * the config row, which fills item slots filtered by the player's career and sex, then calls
 * SetState with the server entry to enable or disable the claim button. Claiming directly, or from
 * the ShowAwardsPanel opened by the list button, sends a PlayerLoginRewardReq with the config id
 * as its index to DailyActivityCommand with the TAKE_ITEM type. Slots are kept in mItemSlotList
 * and reused across calls.
 */
using System.Collections.Generic;
using UnityEngine;
using NetProtocol;
using Config;

public class OneDayLoginAward : MonoBehaviour {
    //login_day
    public UILabel DayNumLabel;            //第几天
    public GameObject item1;
    public UIButton btnTakeItem;//领取
    public UIButton btnShowAwardList;//打开奖励展示
    private LoginRewardData currentLoginRewardData;             //当前登录数据


	int mNumItem;	//奖励物品数量
    public GameObject tipPos;//tip显示位置
    public UIGrid gridItemList;
    private List<CommonItemSlot> mItemSlotList = new List<CommonItemSlot>();
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnTakeItem).onClick = OnClickBtnTakeItem;
        Pool.GetComponent<UIEventListener>(btnShowAwardList).onClick = OnClickBtnShowAwardList;
    }
    void OnClickBtnTakeItem(GameObject go)
    {
        PlayerLoginRewardReq req = new PlayerLoginRewardReq();
        // The config id is cast to a byte, so ids above 255 wrap; for example, 257 becomes 1.
        req.index = ((byte)currentLoginRewardData.id);
        PureMVC.Patterns.Facade.Instance.SendNotification(DailyActivityCommand.NAME, req, "TAKE_ITEM");
    }

    void OnClickBtnShowAwardList(GameObject obj)
    {
        GameObject panelObj = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/DailyActivity/DailyAwards/ShowAwardsPanel", false, string.Empty);
        ShowAwardsPanel sap = panelObj.GetComponent<ShowAwardsPanel>();
        // The showcase panel gets the reward list and whether the manager allows claiming this id;
        // its claim action routes back to OnClickBtnTakeItem.
        sap.BuildLoginRewards(currentLoginRewardData.rewardGoods, CanGetRewards());
        sap.getAwardsAction = OnGetAwardsClicked;
    }

    void OnGetAwardsClicked()
    {
        OnClickBtnTakeItem(null);
    }


    public void setOneDayLoginPanelDeta(LoginRewardData loginRewardData)
    {
        currentLoginRewardData = loginRewardData;
        mNumItem = loginRewardData.rewardGoods.Count;
        List<RewardGoods> rewardGoods = loginRewardData.rewardGoods;
        int j = 0;

        // Hides every pooled slot first, so slots left over from a longer earlier list stay
        // hidden.
        foreach (var slot in mItemSlotList)
        {
            slot.gameObject.SetActive(false);
        }

        // Without gridItemList only the first reward is considered; with a grid, every reward is.
        int num = 1;
        if(gridItemList != null)
        {
            num = rewardGoods.Count;
        }

        for (int i = 0; i < num; i++)
        {
            Goodscfg cfg = ItemManager.instance.GetGoodsCfg(rewardGoods[i].goodsId);
            if (cfg == null)
            {
                continue;
            }
            //职业不同，道具不显示
            //通用，或者职业相同
            //性别不同，道具不显示
            //性别通用，或者性别相同
            if ((cfg.career == PlayerManager.me.career && (cfg.sex == PlayerManager.me.sex || cfg.sex == 0)) || cfg.career == 0)
            {
                // A goods item is shown when its career is 0, or when its career matches and its
                // sex is 0 or matches. j counts shown items, so the slots pack without gaps.
                Vector3 pos = Vector3.zero;
                pos.x = j * 135;
                //物品格子
                if (mItemSlotList.Count <= j)
                {
                    // A new slot is offset 135 units per index, so the third shown item sits at
                    // +270; reused slots keep their earlier position.
                    mItemSlotList.Add(ManagerTemplate<UIManager>.instance.createItemSlot(item1, UIManager.ObjectType.OT_ITEM));
                    mItemSlotList[j].gameObject.transform.localPosition += pos;
                    mItemSlotList[j].border.gameObject.SetActive(true);
                }
                // The item name label is shown only in the grid layout.
                mItemSlotList[j].txtItemName.gameObject.SetActive(gridItemList != null);

                mItemSlotList[j].UpdateSlotWithNum(rewardGoods[i].goodsId, mItemSlotList[j].transform.localPosition, rewardGoods[i].number, mItemSlotList[j].txtItemName);
                mItemSlotList[j].gameObject.SetActive(true);
                mItemSlotList[j].tipsPlace = tipPos;
                j++;
            }
        }


        DayNumLabel.text = loginRewardData.id.ToString();
        if (gridItemList != null)
        {
            gridItemList.Reposition();
        }
    }

    //根据状态判断按钮状态
    public void SetState(PlayerLoginRewardDataInfo info)
    {
        int state = info.status;

        byte spree = info.spree;
        short day = info.day;

        // Only status 1 enables the claim button; status 2 entries never reach here, because
        // LoginAwardView skips them.
        btnTakeItem.isEnabled = (state == 1);
    }

    bool CanGetRewards()
    {
        // Asks the manager whether this config id can be claimed.
        return LoginAwardManager.instance.CanGetOnlineRewardByID(currentLoginRewardData.id);
    }
}
