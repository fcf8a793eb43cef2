/*
 * Shows the guild power activity panel. OnEnable registers for message 20045 and asks the manager
 * for the data; RespComing stores the reply and PanelStart looks up the activity config by the
 * reply's id, then writes the description, the time range, the remaining time and the reward rows.
 * Each reward row receives the name of the guild holding the rank given in its first condition.
 * The rank button opens GuildPowerActRankInfo with the last stored reply, and every PanelStart
 * closes that popup and resets the scroll.
 */
using System;
using System.Collections.Generic;
using Config;
using static Engine;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

public class GuildPowerActView : UIViewBase
{
    public GameObject nItem;
    public UILabel nActDestxt;
    public UILabel nActTimetxt;
    public UILabel nActLastTimetxt;
    public UIButton nRankInfoBt;

    public UIScrollView nScroll;

    public GuildPowerActRankInfo nRankInfoView;

    private CfgActivityActivityData cfg;

    private TimeActivityGuildPowerRankInfoResp _RespInfo;

    private List<GuildPowerActItem> nItemList = new List<GuildPowerActItem>();

    void Start()
    {
        nItem.SetActive(false);

        // Assigns the click handler, replacing any handler already set on the listener.
        Pool.GetComponent<UIEventListener>(nRankInfoBt.gameObject).onClick = CheckRankInfo;
    }

    void CheckRankInfo(GameObject go)
    {
        // The list is filled only when opening; a click while it is open changes nothing.
        if (!nRankInfoView.gameObject.activeInHierarchy)
        {
            nRankInfoView.SetInfo(_RespInfo);
            nRankInfoView.gameObject.SetActive(true);
        }
    }

    void OnEnable()
    {
        ProtocolManager.instance.AddProtocolListener(20045, RespComing);
        ManagerTemplate<NewActivityManager>.instance.GetGuildPowerinfoReQ();
    }
    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener(20045, RespComing);
    }

    /// <summary>
    /// 接受帮会战力响应
    /// </summary>
    /// <param name="args">响应数据</param>
    private void RespComing(params object[] args)
    {
        _RespInfo = args[1] as TimeActivityGuildPowerRankInfoResp;
        if(_RespInfo != null)
        {
            PanelStart();
        }
    }
    private void PanelStart()
    {
        if (_RespInfo != null)
        {
            // When the lookup finds nothing, cfg becomes null and only the scroll reset and popup
            // close below run.
            cfg = ManagerTemplate<NewActivityManager>.instance.GetTimeActConfigByID(_RespInfo.time_act_info.id);
        }
        if (cfg != null)
        {
            nActDestxt.text = cfg.desc;
            // Times are in seconds; the cast to long comes before multiplying by 1000 so large
            // second counts do not overflow int before GetDate.
            string t_startdata = TimeManager.GetDate((long)_RespInfo.time_act_info.start_time * 1000, true);
            string t_enddata = TimeManager.GetDate((long)_RespInfo.time_act_info.end_time * 1000, true);

            string trs = string.Empty;
            // Remaining seconds are end time minus current server time; for example end 10000 and
            // now 9400 gives 600 formatted in yellow, while 0 or less shows the ended text in red.
            long t_ls = _RespInfo.time_act_info.end_time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            nActTimetxt.text = "活动时间：" + t_startdata + " ~ " + t_enddata + "截止";
            if (t_ls > 0)
            {
                trs = "[fff839]" + ManagerTemplate<TimeManager>.instance.TimeFormat_Short((int)t_ls) + "[-]";
            }
            else
            {
                trs = "[ff0000]活动已结束[-]";
            }
            nActLastTimetxt.text = "剩余时间：" + trs;

            //设置排行数据
            SetInfo();
        }
        nScroll.ResetPosition();
        nRankInfoView.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置活动项信息
    /// </summary>
    public void SetInfo()
    {
        if (cfg.rewards.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < cfg.rewards.Count; i++)
        {
            var t_cfg = ManagerTemplate<NewActivityManager>.instance.GetTimeActRewardConfigByID(cfg.rewards[i]);
            if (t_cfg != null)
            {
                GameObject _g = null;
                GuildPowerActItem _view = null;
                if (i >= nItemList.Count)
                {
                    Vector3 ss = nItem.transform.localPosition;
                    ss.y = ss.y - 145 * i;
                    _g = (GameObject)GameObject.Instantiate(nItem);
                    _view = _g.GetComponent<GuildPowerActItem>();
                    _g.transform.parent = nItem.transform.parent;
                    _g.transform.localScale = nItem.transform.localScale;
                    _g.transform.localPosition = ss;
                    nItemList.Add(_view);
                }
                else
                {
                    _g = nItemList[i].gameObject;
                    _view = nItemList[i];
                }
                _g.SetActive(true);
                // The rank to look up is the integer value of the reward config's first condition.
                string t_leaderName = LeaderGuildName(int.Parse(t_cfg.conditions[0].value));
                _view.SetInfo(t_cfg, t_leaderName);
            }
        }
    }

    /// <summary>
    /// 返回名次帮会名
    /// </summary>
    /// <returns>名次帮会名</returns>
    private string LeaderGuildName(int rank)
    {
        // Scans every ranked guild, so a later duplicate rank overrides an earlier one; returns an
        // empty string when there is no reply or no match, which the row shows as vacant.
        string t_name = string.Empty;
        if(_RespInfo != null)
        {
            foreach (var item in _RespInfo.rank_guilds)
            {
                if (item.rank == rank)
                {
                    t_name = item.guild_name;
                }
            }
        }     
        return t_name;
    }
    
}
