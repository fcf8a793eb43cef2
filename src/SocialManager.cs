/*
 * Keeps the client's copy of the social data and keeps it in step with server messages: friends,
 * enemies, recommended players, blacklist, received blessings, wishes, tracking and invite state.
 * OnInit loads two config tables and registers one handler per protocol id. The handlers read the
 * payload from args[1] and store or merge it into the shared fields and lists. Then they refresh
 * the social panel if it is open, update red points or dispatch an event. Public methods let the
 * UI read that state and send requests such as deleting or blocking a player. OnDispose removes
 * the same handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using PrireLin;
using System;
using PrireLin.Net;
using PrireLin.Managers;
using NetProtocol;
using Config;
using PureMVC.Patterns;

public class SocialManager : ManagerTemplate<SocialManager>
{
    //是否已领取灵力追踪奖励
    public FriendTrackingTimeResp nFriendTrackingTime = null;

    //灵力追踪缘分减少值
    public FriendUseTrackingResp nFriendTrackingDec = null;

    /// <summary>
    /// Filled in OnInit from DataManager; getBlessingData reads it, so OnInit must run before any
    /// lookup.
    /// </summary>
    public BlessingConfigTbl nBlessingConfigTbl;
    public FriendInviteConfigTbl friendInviteConfigTbl;

    /// <summary>
    /// 政策拉好友缘分排行
    /// </summary>
    public InviteRewardResp inviteRewardResp;
    /// <summary>
    /// Latest invite-code reply, replaced whole by ReceivedInviteCodeResp before it dispatches
    /// _SOCIAL_INVITE_CODE_UPDATE.
    /// </summary>
    public InviteInfoResp inviteCodeResp;
    /// <summary>
    /// Latest invited-friend list reply, replaced whole by ReceivedInviteFriendListResp before it
    /// dispatches _SOCIAL_INVITE_FRIEND_LIST_UPDATE.
    /// </summary>
    public InviteListResp inviteFriendListResp;
    /// <summary>
    /// 许愿初始化信息
    /// </summary>
    public WishingListResp nWishListResp = null;
    /// <summary>
    /// Stays null until the 61013 reply arrives; isInBlack and getFriendInfoList treat null as an
    /// empty blacklist.
    /// </summary>
    public BlackListResp playerBlackList = null;
    #region 获得祝福列表
    /// <summary>
    /// 帮助询问祝福数据更改事件
    /// </summary>
    private static Action<SeekingBlessingsResp> asykUpdateEvent;
    #endregion

    /// <summary>
    /// Entries with group_type 1. getFriendInfoList(0) returns this list itself, so changes a
    /// caller makes show up here.
    /// </summary>
    private List<FriendInfo> FriendList = new List<FriendInfo>();
    private List<FriendInfo> RecommendFriendList = new List<FriendInfo>();
    /// <summary>
    /// Entries whose group_type is not 1 in the select, update and login handlers. changeInfo alone
    /// selects this list by group_type 2.
    /// </summary>
    private List<FriendInfo> EnemyList = new List<FriendInfo>();
    private List<FriendInviteData> friendInviteDataList = new List<FriendInviteData>();

    //查找到的祝福数据
    public Config.BlessingData getBlessingData(int id)
    {
        // Reads the table through the singleton instance, not this, and returns the first entry
        // whose id matches, or null if none does.
        var blessingArr = instance.nBlessingConfigTbl.data;
        for (int i = 0; i < blessingArr.Count; i++)
        {
            if (blessingArr[i].id == id)
            {
                return blessingArr[i];
            }
        }
        return null;
    }

    public FriendInviteConfigTbl getFriendInviteConfigTbl
    {
        get { return friendInviteConfigTbl; }
    }

    protected override void OnInit()
    {
        nBlessingConfigTbl = DataManager.instance.GetData<Config.BlessingConfigTbl>(ResConfig.TPL_BLESSING);
        friendInviteConfigTbl = DataManager.instance.GetData<Config.FriendInviteConfigTbl>(ResConfig.TPL_FRIEND_INVITE);

        // EventListener wraps each handler as a delegate. OnDispose builds new delegates for the
        // same methods, and removal relies on delegate equality by target and method.
        ProtocolManager.instance.AddProtocolListener(16002, new EventListener(ReceivedSelectResp));
        ProtocolManager.instance.AddProtocolListener(16017, new EventListener(ReceivedBlessingResp));
        ProtocolManager.instance.AddProtocolListener(16000, new EventListener(ReceivedFindResp));
        ProtocolManager.instance.AddProtocolListener(16006, new EventListener(ReceivedUpdateResp));
        ProtocolManager.instance.AddProtocolListener(16004, new EventListener(ReceivedDelResp));
        ProtocolManager.instance.AddProtocolListener(16003, new EventListener(ReceivedAddFoeResp));
        ProtocolManager.instance.AddProtocolListener(16001, new EventListener(ReceivedAddFriendResp));
        ProtocolManager.instance.AddProtocolListener(16007, new EventListener(ReceivedLoginNoticeResp));
        ProtocolManager.instance.AddProtocolListener(16008, new EventListener(ReceivedLogOutNoticeResp));
        // 登出通知友方
        ProtocolManager.instance.AddProtocolListener(16008, new EventListener(ReceivedLogOutNoticeResp));
        // 灵力追踪英雄领取奖励请求
        ProtocolManager.instance.AddProtocolListener(16011, new EventListener(ReceivedUseTrackingResp));
        // 获取灵力追踪奖励领取状态请求
        ProtocolManager.instance.AddProtocolListener(16010, new EventListener(ReceivedTrackingTimeResp));
        //  请求许愿池状态回复
        ProtocolManager.instance.AddProtocolListener(16014, new EventListener(ReceivedWishingList));

        //  请求政策拉好友领取奖励请求
        ProtocolManager.instance.AddProtocolListener(16019, new EventListener(ReceivedInviteRewardResp));
        //  请求政策拉好友查询邀请码请求
        ProtocolManager.instance.AddProtocolListener(16020, new EventListener(ReceivedInviteCodeResp));
        //  请求政策拉好友查询已邀请好友列表请求
        ProtocolManager.instance.AddProtocolListener(16022, new EventListener(ReceivedInviteFriendListResp));

        ProtocolManager.instance.AddProtocolListener(61013, new EventListener(PlayerBlackListResp));


        // On GET_HERO_INFO the manager asks the server for tracking status (SentSocialInfo).
        EventManager.instance.AddEventListener(EventManager.instance, "GET_HERO_INFO", new EventListener(SentSocialInfo), false, false);
    }

    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener(16002, new EventListener(ReceivedSelectResp));
        ProtocolManager.instance.RemoveProtocolListener(16000, new EventListener(ReceivedFindResp));
        ProtocolManager.instance.RemoveProtocolListener(16017, new EventListener(ReceivedBlessingResp));
        ProtocolManager.instance.RemoveProtocolListener(16006, new EventListener(ReceivedUpdateResp));
        ProtocolManager.instance.RemoveProtocolListener(16004, new EventListener(ReceivedDelResp));
        ProtocolManager.instance.RemoveProtocolListener(16003, new EventListener(ReceivedAddFoeResp));
        ProtocolManager.instance.RemoveProtocolListener(16001, new EventListener(ReceivedAddFriendResp));
        ProtocolManager.instance.RemoveProtocolListener(16007, new EventListener(ReceivedLoginNoticeResp));
        ProtocolManager.instance.RemoveProtocolListener(16008, new EventListener(ReceivedLogOutNoticeResp));
        // 登出通知友方
        ProtocolManager.instance.RemoveProtocolListener(16008, new EventListener(ReceivedLogOutNoticeResp));
        // 灵力追踪英雄领取奖励请求
        ProtocolManager.instance.RemoveProtocolListener(16011, new EventListener(ReceivedUseTrackingResp));
        // 获取灵力追踪奖励领取状态请求
        ProtocolManager.instance.RemoveProtocolListener(16010, new EventListener(ReceivedTrackingTimeResp));
        //  请求许愿池状态回复
        ProtocolManager.instance.RemoveProtocolListener(16014, new EventListener(ReceivedWishingList));

        //  请求政策拉好友领取奖励请求
        ProtocolManager.instance.RemoveProtocolListener(16019, new EventListener(ReceivedInviteRewardResp));
        //  请求政策拉好友查询邀请码请求
        ProtocolManager.instance.RemoveProtocolListener(16020, new EventListener(ReceivedInviteCodeResp));
        //  请求政策拉好友查询已邀请好友列表请求
        ProtocolManager.instance.RemoveProtocolListener(16022, new EventListener(ReceivedInviteFriendListResp));
        ProtocolManager.instance.RemoveProtocolListener(61013, new EventListener(PlayerBlackListResp));
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_HERO_INFO", new EventListener(SentSocialInfo));
    }
    /// <summary>
    /// Linear scan of the last received blacklist. A missing reply or a missing list counts as not
    /// blocked.
    /// </summary>
    public bool isInBlack(long id)
    {
        if (playerBlackList == null || playerBlackList.black_list == null)
        {
            return false;
        }
        foreach (FriendInfo info in playerBlackList.black_list)
        {
            if (info.id == id)
            {
                return true;
            }
        }
        return false;
    }
    private void PlayerBlackListResp(params object[] args)
    {
        // Replaces the whole blacklist with the server's copy; nothing is merged.
        playerBlackList = args[1] as BlackListResp;
        UpdatePanel();
    }
    public void AddPlayerToBlackList(long playerId)
    {
        // Only sends the block request. playerBlackList changes only when a 61013 reply is
        // handled.
        ChatBlockReq req = new ChatBlockReq();
        req.player_id = playerId;

        ProtocolManager.instance.SendMessage(61012, req);
    }
    public void RemovePlayerFromBlackList(long playerId)
    {
        ChatBlockCancelReq req = new ChatBlockCancelReq();
        req.player_id = playerId;

        ProtocolManager.instance.SendMessage(61014, req);
    }
    private void ReceivedWishingList(params object[] args)
    {
        // Sets the Social1 red point. With exactly one wish entry it is 1 only when reward_status
        // is 1, e.g. status 2 gives 0. With zero or several entries it is always 1. With a null
        // array it is left unchanged.
        nWishListResp = args[1] as WishingListResp;

        WishingInfo[] infos = nWishListResp.wishing_info;
        if (infos != null)
        {
            if (infos.Length == 1)
            {
                RedPointManager.instance.updateRedPoint("Social1", infos[0].reward_status != 1 ? 0 : 1);
            }
            else
            {
                RedPointManager.instance.updateRedPoint("Social1", 1);
            }
        }

        Social_NewPanel sp = (Social_NewPanel)UIManager.instance.getPanel("UI/Prefab/Social/SocialPanel");
        if (sp != null)
        {
            sp.UpdateWishPanel();
        }
    }

    private void ReceivedTrackingTimeResp(params object[] args)
    {
        // Stored for the UI to read; no refresh is triggered here.
        nFriendTrackingTime = args[1] as FriendTrackingTimeResp;
    }
    private void ReceivedUseTrackingResp(params object[] args)
    {
        // Stores the reply, then lets an open social panel finish its tracking flow.
        nFriendTrackingDec = args[1] as FriendUseTrackingResp;
        Social_NewPanel sp = (Social_NewPanel)UIManager.instance.getPanel("UI/Prefab/Social/SocialPanel");
        if (sp != null)
        {
            sp.GetZhuiZongEndCallBack();
        }
    }
    private void ReceivedLoginNoticeResp(params object[] args)
    {
        // Only players already in the matching list are updated; a login for an unknown id is
        // ignored. The whole entry is replaced by the server's copy, but the locally held log
        // value is kept.
        FriendLoginNoticeResp info = args[1] as FriendLoginNoticeResp;

        //判断是好友还是敌人
        if (info.friend_info.group_type == 1)
        {
            for (int i = 0; i < FriendList.Count; i++)
            {
                if (FriendList[i].id == info.friend_info.id)
                {
                    short log = FriendList[i].log;
                    FriendList[i] = info.friend_info;
                    FriendList[i].log = log;
                    UpdatePanel();
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < EnemyList.Count; i++)
            {
                if (EnemyList[i].id == info.friend_info.id)
                {
                    short log = EnemyList[i].log;
                    EnemyList[i] = info.friend_info;
                    EnemyList[i].log = log;
                    UpdatePanel();
                    break;
                }
            }
        }
    }

    private void ReceivedLogOutNoticeResp(params object[] args)
    {
        // Marks the player offline (status 0) in the first list that holds the id, checking
        // friends before enemies, and stops there.
        FriendLogoutNoticeResp info = args[1] as FriendLogoutNoticeResp;

        for (int i = 0; i < FriendList.Count; i++)
        {
            if (FriendList[i].id == info.friend_id)
            {
                FriendList[i].status = 0;
                UpdatePanel();
                return;
            }
        }

        for (int i = 0; i < EnemyList.Count; i++)
        {
            if (EnemyList[i].id == info.friend_id)
            {
                EnemyList[i].status = 0;
                UpdatePanel();
                return;
            }
        }
    }

    //改变单个对象的信息
    private void changeInfo(FriendInfo _friendInfo)
    {
        // Only status is copied onto the existing entry; a group_type other than 2 is looked up in
        // FriendList.
        List<FriendInfo> infoList = FriendList;
        if (_friendInfo.group_type == 2)
        {
            infoList = EnemyList;
        }

        foreach (FriendInfo info in infoList)
        {
            if (info.id == _friendInfo.id)
            {
                info.status = _friendInfo.status;
                UpdatePanel();
                break;
            }
        }
    }

    private void ReceivedAddFoeResp(params object[] args)
    {

    }

    private void ReceivedUpdateResp(params object[] args)
    {
        // Upserts each received entry: an existing id in the target list is replaced, otherwise
        // the entry is appended. The id is not removed from the other list. The panel refreshes
        // once after all entries.
        FriendListUpdateResp info = args[1] as FriendListUpdateResp;
        foreach (FriendInfo single in info.friend_info)
        {
            if (single.group_type == 1)
            {
                bool isFind = true;
                for (int i = 0; i < FriendList.Count; i++)
                {
                    if (FriendList[i].id == single.id)
                    {
                        FriendList[i] = single;
                        isFind = false;
                        break;
                    }
                }
                if (isFind)
                {
                    FriendList.Add(single);
                }
            }
            else
            {
                bool isFind = true;
                for (int i = 0; i < EnemyList.Count; i++)
                {
                    if (EnemyList[i].id == single.id)
                    {
                        EnemyList[i] = single;
                        isFind = false;
                        break;
                    }
                }
                if (isFind)
                {
                    EnemyList.Add(single);
                }
            }
        }
        UpdatePanel();
    }

    private void ReceivedFindResp(params object[] args)
    {
        FriendFindResp info = args[1] as FriendFindResp;
        // The recommendation list is rebuilt from scratch on each reply, so earlier suggestions
        // are dropped.
        FriendInfo[] infoArr = info.friend_info;
        DaltaVo.Log("####################111" + infoArr.Length, string.Empty);
        RecommendFriendList.Clear();

        for (int i = 0; i < infoArr.Length; i++)
        {
            RecommendFriendList.Add(infoArr[i]);
        }

        // Listeners on SocialManager.instance reread the list through getRecommendFriendInfoList.
        EventManager.instance.DispatchEvent(SocialManager.instance, "SOCIACL_RECOMMEND_FRIEND_LIST_UPDATE");
    }
    private void ReceivedDelResp(params object[] args)
    {
        FriendDelResp info = args[1] as FriendDelResp;
        // Returning right after Remove matters: going on with the foreach after changing the list
        // would make the enumerator throw. Only the first list holding the id loses it.
        foreach (FriendInfo single in FriendList)
        {
            if (single.id == info.id)
            {
                FriendList.Remove(single);
                // Uses the refresh that keeps the scroll position, unlike UpdatePanel.
                UpdatePanelForDelFriend();
                return;
            }
        }
        foreach (FriendInfo single in EnemyList)
        {
            if (single.id == info.id)
            {
                EnemyList.Remove(single);
                UpdatePanelForDelFriend();
                return;
            }
        }
    }

    private void UpdatePanelForDelFriend()
    {
        Social_NewPanel sp = (Social_NewPanel)UIManager.instance.getPanel("UI/Prefab/Social/SocialPanel");
        if (sp != null)
        {
            sp.resMailNotResetScrollView();
        }
    }

    /// <summary>
    /// Does nothing when the social panel is not open; the data stays updated for when it opens.
    /// </summary>
    private void UpdatePanel()
    {
        Social_NewPanel sp = (Social_NewPanel)UIManager.instance.getPanel("UI/Prefab/Social/SocialPanel");
        if (sp != null)
        {
            sp.resMail();
        }
    }

    private void SentSocialInfo(params object[] args)
    {
        //请求灵力追踪状态
        FriendTrackingTimeReq req1 = new FriendTrackingTimeReq();
        // The reply arrives on the 16010 listener and lands in nFriendTrackingTime.
        ProtocolManager.instance.SendMessage(16010, req1);
    }

    /// <summary>
    /// 0 gives the live friend list and 1 the live enemy list. 2 gives a copy of the blacklist, or
    /// an empty list before any blacklist arrives. Any other value gives a new empty list.
    /// </summary>
    public List<FriendInfo> getFriendInfoList(int typeNum)
    {
        if (typeNum == 0)
        {
            return FriendList;
        }
        if (typeNum == 1)
        {
            return EnemyList;
        }
        if (typeNum == 2)
        {
            if (playerBlackList != null)
            {
                return new List<FriendInfo>(playerBlackList.black_list);
            }
        }
        return new List<FriendInfo>();
    }

    public List<FriendInfo> getRecommendFriendInfoList()
    {
        return RecommendFriendList;
    }

    private void ReceivedAddFriendResp(params object[] args)
    {
        FriendAddResp info = args[1] as FriendAddResp;
        FriendAddStatus[] statusArr = info.friend_add_list;
        foreach (FriendAddStatus status in statusArr)
        {
            // Matches recommended players by name rather than id and removes only the first match
            // for each status entry.
            int index = RecommendFriendList.FindIndex(e => e.name == status.name);
            if (index != -1)
            {
                RecommendFriendList.RemoveAt(index);
            }
        }
        EventManager.instance.DispatchEvent(SocialManager.instance, "SOCIACL_RECOMMEND_FRIEND_LIST_UPDATE");
    }
    //收到祝福信息
    private List<SeekingBlessingsResp> receivedBlessingList = new List<SeekingBlessingsResp>();
    private void ReceivedBlessingResp(params object[] args)
    {
        // Each reply is queued, so the same player can appear more than once; the main menu shows
        // the queue length.
        SeekingBlessingsResp info = args[1] as SeekingBlessingsResp;
        receivedBlessingList.Add(info);
        UIManager.instance.MainMenuUI.actionButtonGroup.UpdateBlessingCount(receivedBlessingList.Count);
    }
    //向每位好友一键回赠祝福
    public void BlessingAllFriends()
    {
        // Sends one _SOCIAL_BLESSING notification per queued reply, duplicates included, then
        // empties the queue.
        receivedBlessingList.ForEach(e =>
        {
            Facade.Instance.SendNotification(Social_NewCommand.NAME, e.player_id, "_SOCIAL_BLESSING");
        });
        receivedBlessingList.Clear();
    }
    private void ReceivedSelectResp(params object[] args)
    {
        FriendSelectResp info = args[1] as FriendSelectResp;
        // A full list from the server replaces both local lists, splitting entries by group_type
        // as the update handler does.
        FriendList.Clear();
        EnemyList.Clear();
        for (int i = 0; i < info.friend_info.Length; i++)
        {
            FriendInfo single = info.friend_info[i];
            if (single.group_type == 1)
            {
                FriendList.Add(single);
            }
            else
            {
                EnemyList.Add(single);
            }
        }
        UpdatePanel();
    }

    /// <summary>
    /// Looks only at FriendList, so an enemy or blacklisted id returns false.
    /// </summary>
    public bool isFriend(long id)
    {
        bool result = false;

        var index = FriendList.FindIndex(e => e.id == id);

        if (index != -1)
        {
            result = true;
        }

        return result;
    }

    public void deleteFriend(long id)
    {
        FriendDelReq request = new FriendDelReq();
        request.id = id;
        ProtocolManager.instance.SendMessage(16004, request);
    }
    #region 政策拉好友活动
    /// <summary>
    /// True when any reward entry has status 0, the same test ReceivedInviteRewardResp uses to
    /// count the Social5 red point.
    /// </summary>
    public bool GetRewardShine()
    {
        if (inviteRewardResp != null)
        {
            for (int i = 0; i < inviteRewardResp.reward_list.Length; i++)
            {
                if (inviteRewardResp.reward_list[i].status == 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
    bool isFirstReceiveInvite = true;
    //请求政策拉好友领取奖励请求
    private void ReceivedInviteRewardResp(params object[] args)
    {
        inviteRewardResp = args[1] as InviteRewardResp;
        var rwTbls = inviteRewardResp.reward_list;
        var rwNode = RedPointManager.instance.rootNode.getNode("Social5");
        if (isFirstReceiveInvite)
        {
            isFirstReceiveInvite = false;
        }
        int num = 0;
        // Counts entries with status 0, e.g. statuses {0, 1, 0} give 2, and shows that number on
        // the Social5 node.
        foreach (var item in rwTbls)
        {
            if (item.status == 0)
            {
                num++;
            }
        }
        rwNode.updateNum(num);

        Social_NewPanel sp = (Social_NewPanel)UIManager.instance.getPanel("UI/Prefab/Social/SocialPanel");
        // Unity's object truth test also treats a destroyed panel as absent.
        if (sp)
        {
            sp.refreshAwardsPanel();
        }
    }
    //请求政策拉好友查询邀请码请求
    private void ReceivedInviteCodeResp(params object[] args)
    {
        inviteCodeResp = args[1] as InviteInfoResp;
        EventManager.instance.DispatchEvent(SocialManager.instance, "_SOCIAL_INVITE_CODE_UPDATE");
    }
    //请求政策拉好友查询已邀请好友列表请求
    private void ReceivedInviteFriendListResp(params object[] args)
    {
        inviteFriendListResp = args[1] as InviteListResp;
        EventManager.instance.DispatchEvent(SocialManager.instance, "_SOCIAL_INVITE_FRIEND_LIST_UPDATE");
    }
    #endregion
}
