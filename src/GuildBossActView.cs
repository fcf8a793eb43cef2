/*
 * Lists the reward tiers of the timed activity stored under key 4 in NewActivityManager.
 * GuildBossActView registers itself in the manager's view dictionary. On each enable it reads the
 * activity response and config to fill the description and time labels, then builds or reuses one
 * GuildBossActItem row per reward in sorted order. Each row filters reward goods by the player's
 * career and sex, shows progress against its first condition, and sends a claim request at status
 * 1.
 */
using UnityEngine;
using NetProtocol;
using Config;
using System.Collections.Generic;
using System;


public class GuildBossActItem : MonoBehaviour {
    public GameObject icopos;
    public UILabel nDesRewardtxt;
    public UIButton nGetRewardBt;
    public UISlider nSlider;
    public UILabel nProcesstxt;
    public UISprite nisOverSp;

    List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();

    TimeActivityRewardData _cfginfo;
    TimeActivityReward _respinfo;
    int _act_id = 0;

	void Start ()
	{
	    UIEventListener.Get(nGetRewardBt).onClick = GetRewardBt;
	}

    /// <summary>
    /// Only status 1 can claim. The button is disabled before the request so repeated clicks send
    /// nothing; the next SetInfo sets its state again.
    /// </summary>
    void GetRewardBt(GameObject go)
    {
        if (_cfginfo != null && _respinfo.status == 1)
        {
            nGetRewardBt.isEnabled = false;
            ManagerTemplate<NewActivityManager>.instance.GetGuildBossActRewardReq(_act_id, _cfginfo.id);
        }
    }

    public void SetInfo(TimeActivityRewardData cfg, TimeActivityReward resp,int process_all,int act_id)
    {
        _cfginfo = cfg;
        _act_id = act_id;
        _respinfo = resp;

        nDesRewardtxt.text = cfg.desc;

        int indx = 0;
        // A goods entry is shown when its career and its sex each match the player or are 0. indx
        // counts only shown entries, so slots pack left without gaps.
        for (int i = 0; i < cfg.rewardGoods.Count;i++ )
        {
            Config.Goodscfg goodcng = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.rewardGoods[i].goodsId);
            if (goodcng != null)
            {
                if (goodcng.career == PlayerManager.me.career || goodcng.career == 0)
                {
                    if (goodcng.sex == PlayerManager.me.sex || goodcng.sex == 0)
                    {
                        CommonItemSlot slot = null;
                        // A new slot is placed 120 units right of icopos for each shown index;
                        // existing slots are reused where they are.
                        if (nRewardsGood.Count <= indx)
                        {
                            Vector3 nPos = icopos.transform.localPosition;
                            nPos.x = nPos.x + indx * 120;
                            slot = ManagerTemplate<UIManager>.instance.createItemSlot(icopos, UIManager.ObjectType.OT_ITEM);
                            slot.gameObject.transform.localPosition = nPos;
                            nRewardsGood.Add(slot);
                        }
                        else
                        {
                            slot = nRewardsGood[indx];
                        }

                        nRewardsGood[indx].UpdateSlotWithNum(cfg.rewardGoods[i].goodsId, Vector3.zero, cfg.rewardGoods[i].number, nRewardsGood[indx].txtItemName, true);
                        nRewardsGood[indx].border.gameObject.SetActive(true);
                        nRewardsGood[indx].gameObject.SetActive(true);
                        indx++;
                    }
                }
            }
        }

        // Slots left over from an earlier call with more rewards are hidden.
        for (int j = indx; j < nRewardsGood.Count; j++)
        {
            nRewardsGood[j].gameObject.SetActive(false);
        }

        string nCorTxt = string.Empty;
        // Status 0 and 2 disable the button; status 1 enables it and colours the progress text
        // green. Status 2 also hides the button and shows the finished sprite, again in green.
        if (_respinfo.status == 0 || _respinfo.status == 2)
        {
            nGetRewardBt.isEnabled = false;
        }
        else
        {
            nGetRewardBt.isEnabled = true;
            nCorTxt = "[00ff00]";
        }

        if (_respinfo.status == 2)
        {
            nCorTxt = "[00ff00]";
            nisOverSp.gameObject.SetActive(true);
            nGetRewardBt.gameObject.SetActive(false);
        }
        else
        {
            nisOverSp.gameObject.SetActive(false);
            nGetRewardBt.gameObject.SetActive(true);
        }

        int CurPro = process_all;
        // The goal comes from the first condition's value, which must parse as an int or int.Parse
        // throws. Progress is clamped, so 7 of 5 shows ( 5/5 ) and a full slider.
        int MaxPro = int.Parse(cfg.conditions[0].value);
        if (CurPro > MaxPro) CurPro = MaxPro;

        nSlider.value = CurPro / (float)MaxPro;
        nProcesstxt.text = nCorTxt + "( " + CurPro.ToString() + "/" + MaxPro.ToString() + " )[-]";
    }
}


public class GuildBossActView : UIViewBase
{
    public GameObject nItem;

    public UILabel nActDestxt;
    public UILabel nActTimetxt;
    public UILabel nActLastTimetxt;

    public UIScrollView nScroll;

    List<GuildBossActItem> nItemList = new List<GuildBossActItem>();

    CfgActivityActivityData cfg;
    NetProtocol.TimeActivityInfoResp Resp;

    void Start()
    {
        nItem.SetActive(false);
        // Registering under key 4 is what lets the manager reach BaseUpdateData.
        ManagerTemplate<NewActivityManager>.instance.AllTimeActivityUIViewBaseDictionary[4] = this;
        
    }

    void OnEnable()
    {
        Resp = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp(4);
        if (Resp != null)
        {
            cfg = ManagerTemplate<NewActivityManager>.instance.GetTimeActConfigByID(Resp.time_act_info.id);
        }
            

        if (cfg != null && Resp != null)
        {
            nActDestxt.text = cfg.desc;
            if (cfg != null)
            {
                // Start and end times are multiplied by 1000 before GetDate, while the remaining
                // time is computed in seconds against CurServerTimeSec.
                string nStartTime = TimeManager.GetDate(Resp.time_act_info.start_time * 1000);
                string nEndTime = TimeManager.GetDate(Resp.time_act_info.end_time * 1000);

                string nModTime = string.Empty;
                long nLast = Resp.time_act_info.end_time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
                nActTimetxt.text = "活动时间：" + nStartTime + " ~ " + nEndTime + "截止";
                // A positive remainder is shown formatted; zero or negative shows the ended text
                // in red.
                if (nLast > 0)
                {
                    nModTime = "[fff839]" + ManagerTemplate<TimeManager>.instance.TimeFormat_Short((int)nLast) + "[-]";
                }
                else
                {
                    nModTime = "[ff0000]活动已结束[-]";
                }
                nActLastTimetxt.text = "剩余时间：" + nModTime;

            }

            SetInfo();
        }
        
        
        nScroll.ResetPosition();
        
    }

    public override void BaseUpdateData(object da)
    {
        // Only the reward rows are rebuilt here; the time labels keep the values set in OnEnable.
        Resp = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp(4);
        if (Resp != null)
        {
            SetInfo();
        }
    }

    public void SetInfo()
    {
        List<NetProtocol.TimeActivityReward> nSortList =  SortTheResp(Resp);
        if (nSortList.Count <= 0) return;
        for (int i = 0; i < nSortList.Count; i++)
        {
            Config.TimeActivityRewardData rewardcfg = ManagerTemplate<NewActivityManager>.instance.GetTimeActRewardConfigByID(nSortList[i].reward_id);
            if (rewardcfg != null)
            {
                GameObject item = null;
                GuildBossActItem act = null;
                // A new row sits 145 units below the template per sorted index i, so a reward with
                // no config leaves an empty place in the column.
                if (i >= nItemList.Count)
                {
                    Vector3 nAns = nItem.transform.localPosition;
                    nAns.y = nAns.y - 145 * i;
                    item = (GameObject)Instantiate(nItem);
                    act = item.GetComponent<GuildBossActItem>();
                    item.transform.parent = nItem.transform.parent;
                    item.transform.localScale = nItem.transform.localScale;
                    item.transform.localPosition = nAns;
                    nItemList.Add(act);
                }
                else
                {
                    item = nItemList[i].gameObject;
                    act = nItemList[i];
                }
                item.SetActive(true);
                act.SetInfo(rewardcfg, nSortList[i], Resp.time_act_info.progress, Resp.time_act_info.id);
            }
        }
        
    }

    /// <summary>
    /// Each reward's score is a status weight (0 → 1, 1 → 95, anything else → -200) plus reward
    /// count minus reward_id, and rewards are sorted by descending score. With three rewards, id 2
    /// at status 1 scores 95 + 1 = 96, id 1 at status 0 scores 1 + 2 = 3, and id 3 at status 2
    /// scores -200 + 0 = -200. The order is 2, 1, 3: claimable first, then unclaimed, then claimed,
    /// with lower ids first within a status.
    /// </summary>
    private List<NetProtocol.TimeActivityReward> SortTheResp(NetProtocol.TimeActivityInfoResp resp)
    {
        List<NetProtocol.TimeActivityReward> nSort = new List<NetProtocol.TimeActivityReward>();
        for (int i = 0; i < resp.time_act_info.rewards.Length; i++)
        {
            nSort.Add(resp.time_act_info.rewards[i]);
        }
        int rewardcount = nSort.Count;
        nSort.Sort((NetProtocol.TimeActivityReward sp1, NetProtocol.TimeActivityReward sp2) =>
        {
            int status1 = rewardcount - sp1.reward_id;
            int status2 = rewardcount - sp2.reward_id;

            int a2 = 0;
            if (sp1.status == 0)
            {
                a2 = 1;
            }
            else if (sp1.status == 1)
            {
                a2 = 95;
            }
            else //2
            {
                a2 = -200;
            }

            int b2 = 0;
            if (sp2.status == 0)
            {
                b2 = 1;
            }
            else if (sp2.status == 1)
            {
                b2 = 95;
            }
            else //2
            {
                b2 = -200;
            }

            int a3 = a2 + status1;
            int b3 = b2 + status2;
            if (a3 > b3)
            {
                return -1;//小于0摆正
            }
            else if (a3 < b3)
            {
                return 1;
            }
            else//相等的话返回0
            {
                return 0;
            }
        });
        return nSort;
    }
}
