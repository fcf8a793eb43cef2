/*
 * Shows the online time gift. It asks for panel info on Start and on each later enable when
 * activity data is attached, and SetInfo fills the description, countdown and reward slots from
 * the response. Update counts the remaining seconds down and enables the claim button once the
 * count reaches zero; a click then sends the reward request. A remaining time of -1 stops the
 * countdown and shows a not-yet-open or ended message based on the activity's times.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using Config;
using NetProtocol;
public class OnlineGiftView : UIViewBase
{
    public UIButton nGetRewardBt;
    public UILabel nTimeLable;
    public UILabel nDesLable;

    public GameObject nicopos;

    /// <summary>
    /// Gathers frame time until more than one second has passed, then is subtracted from mTimeinfo
    /// in one step.
    /// </summary>
    private float mSec = 0;
    private bool isOpen;
    private OperateActivityData opertbl;
    private List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();
    /// <summary>
    /// Remaining seconds; it starts at 1000 so a claim click does nothing before the first response
    /// arrives.
    /// </summary>
    private double mTimeinfo = 1000;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(nGetRewardBt).onClick = GetReward;
        opertbl = (OperateActivityData)getDataEx();
        if (opertbl != null)
        {
            Facade.Instance.SendNotification(OnlineGiftCommand.NAME, null, OnlineGiftNotes.ONLINE_PANEL_INFO_REQ);
        }
    }

    void GetReward(GameObject go)
    {
        if (mTimeinfo <= 0)
        {
            Facade.Instance.SendNotification(OnlineGiftCommand.NAME, null, OnlineGiftNotes.ONLINE_GET_REWARD);
        }
    }

    void OnEnable()
    {
        // opertbl is set in Start, which runs after the first OnEnable, so the first enable sends
        // nothing and Start makes the request instead.
        if (opertbl != null)
        {
            Facade.Instance.SendNotification(OnlineGiftCommand.NAME, null, OnlineGiftNotes.ONLINE_PANEL_INFO_REQ);
        }

    }
    public void SetInfo(ActivityOnlineTimeQueryResp resp)
    {
        // is_all 1 hides the button and timer and leaves the reward slots as they were.
        if (resp.is_all == 1)
        {
            nDesLable.text = "[00ff00]今日奖励已经全部领完.";
            nGetRewardBt.gameObject.SetActive(false);
            nTimeLable.gameObject.SetActive(false);
            return;
        }
        else
        {
            nGetRewardBt.gameObject.SetActive(true);
            nTimeLable.gameObject.SetActive(true);
        }
        // The reward row is the one whose id, cast to byte, equals resp.index; with no match,
        // nothing below changes.
        OperateActivityRewardData tbl = ManagerTemplate<NewActivityManager>.instance.operateActivityrewardTbl.data.Find(e => (byte)e.id == resp.index);
        if (tbl != null)
        {
            mTimeinfo = resp.remaining_time;
            // With -1, isOpen goes false and the label is chosen from the activity window.
            // Example: trailerTime 100, openTime 200, now 150 shows not open; a time past
            // closeTime shows ended; between openTime and closeTime the label keeps its old text.
            if (resp.remaining_time == -1)
            {
                int time = (int)ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
                if (opertbl != null)
                {
                    
                    if (time >= opertbl.trailerTime && time < opertbl.openTime )
                    {
                        nTimeLable.text = "活动暂未开启";
                    }
                    else if (time > opertbl.closeTime)
                    {
                        nTimeLable.text = "活动已结束";
                    }                   
                }
                
                
                isOpen = false;
            }
            else
            {
                nTimeLable.text = TimeManager.TimeFormat_Full(mTimeinfo);
                isOpen = true;
            }
            nDesLable.text = tbl.desc;
            for (int i = 0; i < tbl.rewardGoods.Count; i++)
            {
                Goodscfg cfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(tbl.rewardGoods[i].goodsId);
                if (cfg != null)
                {
                    CommonItemSlot com = null;
                    if (nRewardsGood.Count <= i)
                    {
                        // New slots are placed 120 units apart along x from nicopos's local
                        // position, so the third reward sits at x + 240. Existing slots are
                        // reused, so the list only grows.
                        var pos = nicopos.transform.localPosition;
                        pos.x += i * 120;
                        com = ManagerTemplate<UIManager>.instance.createItemSlot(nicopos , UIManager.ObjectType.OT_ITEM);
                        com.gameObject.transform.localPosition = pos;
                        nRewardsGood.Add(com);
                    }
                    else
                    {
                        com = nRewardsGood[i];
                    }
                    nRewardsGood[i].UpdateSlotWithNum(tbl.rewardGoods[i].goodsId, UnityEngine.Vector3.zero, tbl.rewardGoods[i].number, nRewardsGood[i].txtItemName);
                }
            }
        }
    }

    void Update()
    {
        if (isOpen)
        {
            if (mTimeinfo > 0)
            {
                nGetRewardBt.isEnabled = false;
                mSec += Time.deltaTime;
                // Subtracting the gathered time rather than exactly one second keeps the count
                // close to real time: with 1.02 s gathered, mTimeinfo drops by 1.02.
                if (mSec > 1)
                {
                    mTimeinfo -= mSec;
                    nTimeLable.text = TimeManager.TimeFormat_Full(mTimeinfo);
                    mSec = 0;
                }

            }
            else
            {
                // At zero or below, the label prompts a claim and the button is re-enabled every
                // frame until a new response changes mTimeinfo.
                nTimeLable.text = "点击领取";
                nGetRewardBt.isEnabled = true;
            }
        }
        else
        {
            // Without a running countdown, the button is kept disabled each frame.
            nGetRewardBt.isEnabled = false;
        }
    }
}
