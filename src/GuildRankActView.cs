/*
 * Shows the guild ranking activity panel. OnEnable registers for message 20043 and asks the
 * manager for ranking data; the reply arrives in RespComing, and PanelStart combines it with the
 * cached activity response for key 6, which supplies the config id and the times. Reward rows are
 * built from the config's reward ids, and every row gets the rank-1 guild name. The rank button
 * opens GuildRankActRankInfo with the last ranking reply.
 */
using System;
using System.Collections.Generic;
using Config;
using static Engine;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

public class GuildRankActView : UIViewBase
{
    public GameObject nItem;
    public UILabel nActDestxt;
    public UILabel nActTimetxt;
    public UILabel nActLastTimetxt;
    public UIButton nRankInfoBt;

    public UIScrollView nScroll;

    public GuildRankActRankInfo nRankInfoView;

    private CfgActivityActivityData cfg;
	/// <summary>
	/// Cached activity response for key 6; supplies the id and times used by PanelStart.
	/// </summary>
	private TimeActivityInfoResp Resp;

    private TimeActivityGuildRankInfoResp _RespInfo;

    private List<GuildRankActItem> nItemList = new List<GuildRankActItem>();

    void Start()
    {
        nItem.SetActive(false);

        Pool.GetComponent<UIEventListener>(nRankInfoBt.gameObject).onClick = CheckRankInfo;

        // Stores this view under key 6, the same key this panel uses to read its activity
        // response.
        ManagerTemplate<NewActivityManager>.instance.AllTimeActivityUIViewBaseDictionary[6] = this;
    }
    
    /// <summary>
    /// Fills and opens the list only when it is hidden, using the ranking reply stored last.
    /// </summary>
    void CheckRankInfo(GameObject go)
    {
        if (!nRankInfoView.gameObject.activeInHierarchy)
        {
            nRankInfoView.SetInfo(_RespInfo);
            nRankInfoView.gameObject.SetActive(true);
        }
    }

    void OnEnable()
    {
		ProtocolManager.instance.AddProtocolListener(20043,RespComing);
		ManagerTemplate<NewActivityManager>.instance.GetGuildRankinfoReQ();
    }
    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener(20043, RespComing);
    }

	private void RespComing(params object[] args)
	{
        _RespInfo = args[1] as TimeActivityGuildRankInfoResp;
        if (_RespInfo != null)
        {
            PanelStart();
        }
	}

	private void PanelStart()
    {
		// cfg is looked up only when both responses exist; otherwise it keeps whatever an earlier
		// call set.
		Resp = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp(6);
        if (Resp != null && _RespInfo!=null)
        {
            cfg = ManagerTemplate<NewActivityManager>.instance.GetTimeActConfigByID(Resp.time_act_info.id);
        }
        if (cfg != null)
        {
            nActDestxt.text = cfg.desc;
			string t_startdata = TimeManager.GetDate((long)Resp.time_act_info.start_time * 1000, true);
			string t_enddata = TimeManager.GetDate((long)Resp.time_act_info.end_time * 1000, true);
			
			string trs = string.Empty;
			// Remaining seconds are end time minus server time; a positive value is formatted in
			// yellow, zero or less shows the ended text in red.
			long t_ls = Resp.time_act_info.end_time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
			nActTimetxt.text = "活动时间：" + t_startdata + " ~ " + t_enddata + "截止";
			if(t_ls > 0)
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
        // Runs even when no config was found, so the popup is always closed after a refresh.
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
        // Resolved once before the loop because every row receives the same rank-1 name; only the
        // row whose first condition is type 6 with value 1 displays it.
        string t_leaderName = LeaderGuildName();
        for (int i = 0; i < cfg.rewards.Count; i++)
        {
            var t_cfg = ManagerTemplate<NewActivityManager>.instance.GetTimeActRewardConfigByID(cfg.rewards[i]);
            if (t_cfg != null)
            {
                GameObject _g = null;
                GuildRankActItem _view = null;
                if (i >= nItemList.Count)
                {
                    Vector3 ss = nItem.transform.localPosition;
                    // Rows sit 145 units apart below the template; row 2 is placed 290 units
                    // lower.
                    ss.y = ss.y - 145 * i;
                    _g = (GameObject)GameObject.Instantiate(nItem);
                    _view = _g.GetComponent<GuildRankActItem>();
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
				_view.SetInfo(t_cfg, t_leaderName);
            }
        }
    }

    /// <summary>
    /// 返回第一名帮会名
    /// </summary>
    /// <returns>第一名帮会名</returns>
    private string LeaderGuildName()
    {
        // Scans all ranked guilds for rank 1, so a later duplicate wins; returns an empty string
        // when there is no reply or no match.
        string t_name = string.Empty;
        if(_RespInfo != null)
        {
            foreach (var item in _RespInfo.rank_guilds)
            {
                if (item.rank == 1)
                {
                    t_name = item.guild_name;
                }
            }
        }
        return t_name;
    }
    
}
