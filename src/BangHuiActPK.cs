/*
 * Builds the guild PK activity panel: it shows the description, dates, time left, and one reward
 * row per ranking place. On enable it registers for the PK info response and draws at once from
 * the response cached in NewActivityManager. It sends an info request only when that cache exists.
 * A later reply redraws the rows through OnGetPKActResp. Ranking entries are padded to four
 * places, and each place is paired with the config's reward at the same index. A button opens
 * BangHuiRankInfo with the full ranking from the current response.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using Config;

public class BangHuiActPK : UIViewBase
{
    public GameObject nItem;
    public UILabel nActDestxt;
    public UILabel nActTimetxt;
    public UILabel nActLastTimetxt;
    public UIScrollView nScroll;
    public BangHuiRankInfo nRankInfoView;
    public UIButton nRankInfoBt;

    CfgActivityActivityData cfg;
    GuildPkActivityInfoResp Resp;
    /// <summary>
    /// Row objects are cloned from the hidden nItem template and reused on each redraw.
    /// </summary>
    List<BangHuiPKtem> nItemList = new List<BangHuiPKtem>();

    void Start()
    {
        nItem.SetActive(false);
        Pool.GetComponent<UIEventListener>(nRankInfoBt).onClick = CheckRankInfo;
    }
    /// <summary>
    /// Opens the ranking popup only if it is not already showing, filling it from the response held
    /// by this panel.
    /// </summary>
    void CheckRankInfo(GameObject go)
    {
        if (this.nRankInfoView.gameObject.activeInHierarchy == false)
        {
            nRankInfoView.SetInfo(this.Resp.guild_pk_activity_info);
            nRankInfoView.gameObject.SetActive(true);
        }
    }

    void OnEnable()
    {
        // The listener matches GuildPkActivityInfo_ResqMsgID, while the request below is sent as
        // TimeActivityInfo_ReqMsgID with the cached activity id.
        ProtocolManager.instance.AddProtocolListener((int)MsgID.GuildPkActivityInfo_ResqMsgID, OnGetPKActResp);
        this.Resp = ManagerTemplate<NewActivityManager>.instance.nGuildPkInfoResp;
        if (this.Resp!=null)
        {
            TimeActivityInfoReq resp1 = new TimeActivityInfoReq();
            resp1.id = this.Resp.guild_pk_activity_info.id;
            ProtocolManager.instance.SendMessage((int)MsgID.TimeActivityInfo_ReqMsgID, resp1);	
        }

        
        if (this.Resp != null)
        {
            cfg = ManagerTemplate<NewActivityManager>.instance.GetTimeActConfigByID(this.Resp.guild_pk_activity_info.id);
        }

        // The header and rows are drawn only when both the cached response and its config exist.
        if (cfg != null && this.Resp != null)
        {
            nActDestxt.text = cfg.desc;

            string strStartDate = TimeManager.GetDate(this.Resp.guild_pk_activity_info.start_time * 1000);
            string strEndDate = TimeManager.GetDate(this.Resp.guild_pk_activity_info.end_time * 1000);
            string strOver = string.Empty;
            long RealTime = this.Resp.guild_pk_activity_info.end_time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();

            nActTimetxt.text = "活动时间：" + strStartDate + " ~ " + strEndDate + "截止";
            if (RealTime > 0)
            {
                strOver = "[fff839]" + ManagerTemplate<TimeManager>.instance.TimeFormat_Short((int)RealTime) + "[-]";
            }
            else
            {
                strOver = "[ff0000]活动已结束[-]";
            }
            nActLastTimetxt.text = "剩余时间：" + strOver;
            SetInfo();
        }
        nScroll.ResetPosition();
        // The ranking popup always starts closed when the panel opens.
        nRankInfoView.gameObject.SetActive(false);
    }
    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)MsgID.GuildPkActivityInfo_ResqMsgID, OnGetPKActResp);
    }
    /// <summary>
    /// The response is in args[1]; any other type casts to null and leaves the rows unchanged. The
    /// header labels are not refreshed here.
    /// </summary>
    void OnGetPKActResp(params object[] args)
    {
        this.Resp = args[1] as GuildPkActivityInfoResp;
        if (this.Resp != null)
        {
            SetInfo();
        }
    }
    /// <summary>
    /// Row i shows ranking place i with reward config cfg.rewards[i]. Drawing stops at whichever of
    /// the two lists runs out first.
    /// </summary>
    public void SetInfo()
    {
        List<GuildPkRank> ListRes = SortTheResp(this.Resp);
        if (ListRes.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < ListRes.Count; i++)
        {
            // With 4 ranking places but only 3 configured rewards, the loop returns after the
            // third row.
            if (cfg.rewards.Count <= i)
            {
                return;
            }
            TimeActivityRewardData actdata = ManagerTemplate<NewActivityManager>.instance.GetTimeActRewardConfigByID(cfg.rewards[i]);
            if (actdata != null)
            {
                GameObject go = null; 
                BangHuiPKtem item = null;
                if (i >= nItemList.Count)
                {
                    Vector3 pos = nItem.transform.localPosition;
                    pos.y = pos.y - 145 * i;

                    go = (GameObject)GameObject.Instantiate(nItem);
                    item = go.GetComponent<BangHuiPKtem>();
                    go.transform.parent = nItem.transform.parent;
                    go.transform.localScale = nItem.transform.localScale;
                    go.transform.localPosition = pos;
                    nItemList.Add(item);

                }
                else
                {
                    go = nItemList[i].gameObject;
                    item = nItemList[i];
                }
                {
                    go.SetActive(true);
                    item.SetInfo(actdata, ListRes[i]);
                }
            }
        }
    }

    /// <summary>
    /// Keeps the server's ranking order and only pads the list: entries past the received count get
    /// rank i+1, value 0 and a placeholder guild name.
    /// </summary>
    List<GuildPkRank> SortTheResp(GuildPkActivityInfoResp resp)
    {
        List<GuildPkRank> rankList = new List<GuildPkRank>();
        for (int i = 0; i < resp.guild_pk_activity_info.rank.Length; i++)
        {
            rankList.Add(resp.guild_pk_activity_info.rank[i]);
        }
        // Two received ranks gain placeholders for ranks 3 and 4. Lists of four or more are not
        // padded.
        for (int i = rankList.Count; i < 4; i++)
        {
            GuildPkRank data = new GuildPkRank(); 
            data.rank = (byte)(i + 1);
            data.value = 0;
            data.guild_name = "虚位以待";
            rankList.Add(data);
        }
        return rankList;
    }

}
