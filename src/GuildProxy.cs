/*
 * Wraps the guild network protocol. Public methods build request messages and send them through
 * ProtocolManager by numeric id. Handlers registered in OnRegister turn the replies into PureMVC
 * notifications, EventManager events, tips or updates to GuildManager state. Pages of the
 * applyable guild list are cached per page in guildListPageInfoDict, so a full page is served
 * again without a new request. The create-guild handler is attached for each request and detaches
 * itself on the reply; the handlers from OnRegister stay attached until OnRemove.
 */
using System;
using PrireLin.Managers;
using PrireLin.Utils;
using PrireLin.Utils.LGLog;
using NetProtocol;
using PureMVC.Patterns;
using SettingEnum;
using StructAttribute;
using UnityEngine;

public class GuildProxy : Proxy
{
    /// <summary>
    /// The name passed to the base Proxy; PureMVC registers and looks up the proxy under this name.
    /// </summary>
    public static string NAME = "GuildProxy";
    /// <summary>
    /// Every guild list reply overwrites this with its total_page.
    /// </summary>
    private int totalPage;
    /// <summary>
    /// Holds the last GuildListResp received for each page number; a later reply for the same page
    /// replaces the entry.
    /// </summary>
    private System.Collections.Generic.Dictionary<System.Int32, NetProtocol.GuildListResp> guildListPageInfoDict = new System.Collections.Generic.Dictionary<System.Int32, NetProtocol.GuildListResp>();

	public GuildProxy():base(NAME)
	{
		
	}

    /// <summary>
    /// Listeners registered here stay attached until OnRemove, which must remove the same id and
    /// handler pairs, or replies would keep reaching a removed proxy.
    /// </summary>
    public override void OnRegister()
    {
        ProtocolManager.instance.AddProtocolListener(40006, this.OnManagerGuildComp);
        ProtocolManager.instance.AddProtocolListener(40043, this.OnCallAreaBossComp);
        ProtocolManager.instance.AddProtocolListener(40042, this.OnCallAreaGiftComp);
        ProtocolManager.instance.AddProtocolListener(40041, this.OnApplyAreaComp);
        ProtocolManager.instance.AddProtocolListener(40040, this.OnGetManorInfoListComp);

        ProtocolManager.instance.AddProtocolListener(40005, this.OnDonateComp);
        ProtocolManager.instance.AddProtocolListener(40000, this.OnGetGuildListComp);
        ProtocolManager.instance.AddProtocolListener(40016, this.OnGetAppliedGuildListComp);
        ProtocolManager.instance.AddProtocolListener(40009, this.OnInviteResp);
        ProtocolManager.instance.AddProtocolListener(40011, this.OnGetGuildEventLogList);
        ProtocolManager.instance.AddProtocolListener(40021, this.OnUpdateDonateList);
    }

    public override void OnRemove()
    {
        ProtocolManager.instance.RemoveProtocolListener(40006, this.OnManagerGuildComp);
        ProtocolManager.instance.RemoveProtocolListener(40043, this.OnCallAreaBossComp);
        ProtocolManager.instance.RemoveProtocolListener(40042, this.OnCallAreaGiftComp);
        ProtocolManager.instance.RemoveProtocolListener(40041, this.OnApplyAreaComp);
        ProtocolManager.instance.RemoveProtocolListener(40040, this.OnGetManorInfoListComp);

        ProtocolManager.instance.RemoveProtocolListener(40005, this.OnDonateComp);
        ProtocolManager.instance.RemoveProtocolListener(40000, this.OnGetGuildListComp);
        ProtocolManager.instance.RemoveProtocolListener(40016, this.OnGetAppliedGuildListComp);
        ProtocolManager.instance.RemoveProtocolListener(40009, this.OnInviteResp);
        ProtocolManager.instance.RemoveProtocolListener(40011, this.OnGetGuildEventLogList);
        ProtocolManager.instance.RemoveProtocolListener(40021, this.OnUpdateDonateList);
    }

    //请求公会捐献列表
    public void GetDonateLogList()
    {
        // Sent with no body; OnUpdateDonateList receives the reply and forwards it as
        // GET_GUILD_DONATE_LOG.
        ProtocolManager.instance.SendMessage(40021);
    }

    //请求公会日志
    public void GetEventLogList()
    {
        ProtocolManager.instance.SendMessage(40011);
    }

    //接收公会日志信息返回
    private void OnGetGuildEventLogList(params System.Object[] args)
    {
        EvenListResp resp = args[1] as EvenListResp;
        SendNotification(GuildNotes.GET_GUILD_EVENT_LOG, resp);
    }

    //接收公会捐献日志信息返回
    private void OnUpdateDonateList(params System.Object[] args)
    {
        GuildDonateDayListResp resp = args[1] as GuildDonateDayListResp;
        SendNotification(GuildNotes.GET_GUILD_DONATE_LOG, resp);
    }


    //响应申请加入公会
    private void OnInviteResp(params System.Object[] args)
    {
        // Each handler takes the received message from args[1]; if it is not a GuildInvoteResp,
        // the cast yields null and reading gid throws.
        GuildInvoteResp resp = args[1] as GuildInvoteResp;
        // The guild id is added to GuildManager's applied list, then GET_APPLIED_GUILD_COMP goes
        // out with a null body.
        ManagerTemplate<GuildManager>.instance.appliedGuildIDList.Add(resp.gid);
        SendNotification(GuildNotes.GET_APPLIED_GUILD_COMP, null);
    }

    //接收领取公会区域福利返回
    private void OnCallAreaGiftComp(params System.Object[] args)
    {
        GuildManorAwardResp resp = args[1] as GuildManorAwardResp;
        // Only a zero result shows the success tip; any other result shows nothing.
        if (resp.result == 0)
        {
            TipsManager.ShowOTTip("call_guild_area_gift_suc");
        }
    }

    //接收攻防战报名返回
    private void OnApplyAreaComp(params System.Object[] args)
    {
    }

    //接收领取公会区域Boss返回
    private void OnCallAreaBossComp(params System.Object[] args)
    {
        GuildManorBossResp resp = args[1] as GuildManorBossResp;
        if (resp.result == 0)
        {
            TipsManager.ShowOTTip("call_guild_area_boss_suc");
    
        }
    }
    internal void CreateGuild(string name)
    {
        GuildCreateReq req = new GuildCreateReq();

        req.name = name;
        // Attached for each request and removed by OnCreateGuildComp on the first reply, so the
        // handler runs once per send.
        ProtocolManager.instance.AddProtocolListener(40003, this.OnCreateGuildComp);
        ProtocolManager.instance.SendMessage(40003, req);
    }

    private void OnCreateGuildComp(params System.Object[] args)
    {
        ProtocolManager.instance.RemoveProtocolListener(40003, this.OnCreateGuildComp);
        GuildCreateResp createResp = args[1] as GuildCreateResp;
        if (createResp.result == 0)
        {
            TipsManager.ShowOTTip("create_guild_suc");
            // On success, the guild info is fetched again through GuildManager.
            ManagerTemplate<GuildManager>.instance.GetGuildInfo();
        }
    }
    /// <summary>
    /// 获取可申请的公会列表
    /// </summary>
    public void GetApplyableGuildList(int page)
    {
        // A page is served from the cache only when it has been received and holds at least 8
        // guilds; for example, page 3 cached with 8 entries is sent again as a note, while page 3
        // with 5 entries is requested again.
        if (!guildListPageInfoDict.ContainsKey(page) || guildListPageInfoDict[page].list.Length < 8)
        {
            GuildListReq req = new GuildListReq();
            // A page above 32767 wraps when cast to short; for example, 40000 becomes -25536.
            req.page = (short)page;
            ProtocolManager.instance.SendMessage(40000, req);

            // While the cache is still empty, the applied-guild id list is also requested with
            // 40016, and OnGetAppliedGuildListComp handles its reply.
            if (guildListPageInfoDict.Count == 0)
            {
                ProtocolManager.instance.SendMessage(40016);
            }
        }
        else
        {
            SendNotification(GuildNotes.GET_APPLYABLE_GUILD_LIST_COMP, guildListPageInfoDict[page]);
        }
    }

    private void OnGetGuildListComp(params System.Object[] args)
    {
        GuildListResp resp = args[1] as GuildListResp;
        this.totalPage = resp.total_page;

        // Adding or overwriting keeps one entry per page, and the note always carries the fresh
        // reply.
        if (!guildListPageInfoDict.ContainsKey(resp.page))
        {
            guildListPageInfoDict.Add(resp.page, resp);
        }
        else
        {
            guildListPageInfoDict[resp.page] = resp;
        }

        SendNotification(GuildNotes.GET_APPLYABLE_GUILD_LIST_COMP, resp);
    }


    private void OnGetAppliedGuildListComp(params System.Object[] args)
    {
        GuildInvoteListForPlayerResp resp = args[1] as GuildInvoteListForPlayerResp;
        // The applied list is replaced with a new one, not merged, so only the ids in this reply
        // remain.
        ManagerTemplate<GuildManager>.instance.appliedGuildIDList = new System.Collections.Generic.List<long>();
        foreach (IdTime gid in resp.gids)
        {
            ManagerTemplate<GuildManager>.instance.appliedGuildIDList.Add(gid.id);
        }

        SendNotification(GuildNotes.GET_APPLIED_GUILD_COMP, null);
    }

    private void OnManagerGuildComp(params System.Object[] args)
    {
        GuildManageResp resp = args[1] as GuildManageResp;
        // Only type 1 replies are handled, with a tip for success or failure; other types are
        // ignored.
        if (resp.type == 1)
        {
            if (resp.result == 0)
            {
                TipsManager.ShowOTTip("guild_lv_up_suc");
            }
            else
            {
                TipsManager.ShowOTTip("guild_lv_up_fail");
            }
        }
    }

    public void ApplyEnterGuild(long id)
    {
        GuildInvoteReq req = new GuildInvoteReq();
        req.gid = id;
        ProtocolManager.instance.SendMessage(40009, req);
    }

    public void ExitGuild()
    {
        ProtocolManager.instance.SendMessage(40004);
    }

    public void EditGuildNotice(string notice)
    {
        GuildNoticeChangeReq req = new GuildNoticeChangeReq();

        req.notice = notice;
        ProtocolManager.instance.SendMessage(40017, req);
    }

    public void GetInfoBangPai(long id)
    {
        GuildGetInfoReq req = new GuildGetInfoReq();
        req.guildid = id;

        ProtocolManager.instance.SendMessage(40020, req);
    }


    internal void ApplyReject(object p)
    {
        // Pass and reject share 40007 and differ only by type, 3 for reject and 2 for pass; a
        // non-null p that is not an Int64 array makes the cast throw InvalidCastException.
        NetProtocol.MemberManageReq req = new NetProtocol.MemberManageReq();
        req.type = 3;
        req.pids = (System.Int64[])p;
        ProtocolManager.instance.SendMessage(40007, req);
    }

    internal void ApplyPass(object p)
    {
        NetProtocol.MemberManageReq req = new NetProtocol.MemberManageReq();
        req.type = 2;
        req.pids = (System.Int64[])p;
        ProtocolManager.instance.SendMessage(40007, req);
    }

    internal void AppointPlayer(object p)
    {
        NetProtocol.MemberManageReq req = new NetProtocol.MemberManageReq();
        // If p is not a MemberEditObj, memberManage is null and the next line throws.
        MemberEditObj memberManage = p as MemberEditObj;

        req.type = memberManage.type;
        // MemberEditObj supplies its own type value, a byte like the request's.
        req.pids = memberManage.ids.ToArray();
        ProtocolManager.instance.SendMessage(40007, req);
    }

    public void GetMemberPlayerList()
    {
        ProtocolManager.instance.SendMessage(40001);
    }

    private void OnGetMemberPlayerComp(params System.Object[] args)
    {
        // Detaches itself before dispatching, so it runs once for each time it is attached.
        ProtocolManager.instance.RemoveProtocolListener(40001, this.OnGetMemberPlayerComp);
        EventManager.instance.DispatchEvent(EventManager.instance, GuildNotes.GET_MEMBER_LIST_COMP, args[1]);
    }

    /// <summary>
    /// 向公会捐献
    /// </summary>
    /// <param name="p"></param>
    public void Contribute(int p)
    {
        NetProtocol.DonateCurrencyReq reg = new NetProtocol.DonateCurrencyReq();
        reg.type = (byte)p;
        // Always donates a fixed amount of 1000 of the given type.
        reg.amount = 1000;
        ProtocolManager.instance.AddProtocolListener(40005, this.OnDonateComp);
        ProtocolManager.instance.SendMessage(40005, reg);
    }

    private void OnDonateComp(params System.Object[] args)
    {
        DonateCurrencyResp resp = args[1] as DonateCurrencyResp;

        if (resp.result == 0)
        {
            TipsManager.ShowOTTip("donate_suc");
            //修改玩家捐献次数
            DonateCountInfo[] donateCountInfo = ManagerTemplate<GuildManager>.instance.memberInfo.donate_count;

            int count = donateCountInfo.Length;

            // Sets remaincount of the first entry whose index equals resp.type to the count in the
            // reply; if no entry matches, nothing changes, but the event is still dispatched.
            for (int i = 0; i < count; i++)
            {
                if (donateCountInfo[i].index == resp.type)
                {
                    donateCountInfo[i].remaincount = resp.count;
                    break;
                }
            }

            EventManager.instance.DispatchEvent(EventManager.instance, GuildNotes.CONTRIBUTE_TO_GUILD_COMP, args[1]);
        }
        else
        {
            TipsManager.ShowOTTip("donate_fail");
        }

    }

    public void UpgradeGuild(System.Object p)
    {
        NetProtocol.GuildManageReq req = new NetProtocol.GuildManageReq();
        // Type 1 matches the branch in OnManagerGuildComp that shows the level-up tips.
        req.type = 1;

        ProtocolManager.instance.SendMessage(40006, req);
    }

    /// <summary>
    ///捐献
    /// </summary>
    /// <param name="donateObj"></param>
    public void Donate(DonateOBJ donateObj)
    {
        NetProtocol.DonateCurrencyReq req = new NetProtocol.DonateCurrencyReq();
        req.amount = donateObj.count;
        req.type = (byte)donateObj.type;
        ProtocolManager.instance.SendMessage(40005, req);

    }

    /// <summary>
    /// 公会升级
    /// </summary>
    public void LevelUpGuild()
    {
        // Sends 40006 with no body; the reply still goes to OnManagerGuildComp.
        ProtocolManager.instance.SendMessage(40006);
    }



    //请求公会占领信息
    Action<GuildManorInfoResp> GetManorInfoCompCallBack;
    public void GetManorListInfo(Action<GuildManorInfoResp> callBack = null)
    {
        // A null callBack keeps the callback stored by an earlier call, so replies keep going to
        // it.
        if (callBack != null)
        {
            GetManorInfoCompCallBack = callBack;
        }
        ProtocolManager.instance.SendMessage(40040);

    }

    private void OnGetManorInfoListComp(params System.Object[] args)
    {
        GuildManorInfoResp resp = args[1] as GuildManorInfoResp;

        // Each 40040 reply goes to the stored callback; if none is stored, the reply is dropped.
        if (GetManorInfoCompCallBack != null)
        {
            GetManorInfoCompCallBack(resp);
        }

    }


    //攻防战报名，竞价
    public void ApplyFightArea(ApplyFightAreaObj obj)
    {
        NetProtocol.GuildManorApplyReq req = new NetProtocol.GuildManorApplyReq();

        // manorID is cast to short and wraps above 32767.
        req.manor_id = (short)obj.manorID;
        req.price = obj.price;
        ProtocolManager.instance.SendMessage(40041, req);

    }

    //进入公会区域
    public void GotoGuildArea()
    {
        ProtocolManager.instance.SendMessage(40046);
    }


    //领取Boss
    public void GetGuildAreaBoss()
    {
        ProtocolManager.instance.SendMessage(40043);
    }

    //领取福利
    public void GetGuildAreaGift()
    {
        ProtocolManager.instance.SendMessage(40042);
    }

    //公会请愿
    public void GuildPetition(System.Object body)
    {
        // The request is sent only when CheckOwnFunction(32) is true; otherwise the open hint of
        // the config found for the same index is shown, if there is one.
        if (ManagerTemplate<PlayerManager>.instance.CheckOwnFunction(32))
        {
            ProtocolManager.instance.SendMessage(40014, body);
        }
        else
        {
            Config.FuncCfg func = ManagerTemplate<UIManager>.instance.GetFuncCfgWithOpenIndex(32);
            if (func != null)
            {
                TipsManager.ShowTip(func.openHint);
            }
        }
    }

    public void GuildPetitionComp(System.Object body)
    {
        ProtocolManager.instance.SendMessage(40010, body);
    }

    //公会申请
    public void GuildAutoApply(System.Object body)
    {
        ProtocolManager.instance.SendMessage(40057, body);
    }
}


/// <summary>
/// Carries the manor id and bid price into ApplyFightArea.
/// </summary>
public class ApplyFightAreaObj
{
    public int manorID;
    public int price;
}
