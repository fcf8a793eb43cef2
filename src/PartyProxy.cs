/*
 * Turns party actions into server messages and relays one PartyManager event into PureMVC. Each
 * action method sends a protocol message id with the given body through ProtocolManager. Create,
 * invite and apply first check with PlayerManager that the team feature is unlocked; if it is not,
 * they show the unlock hint from config. Party-info changes raised on PartyManager are forwarded
 * as a note that PartyMediator turns into a full panel refresh.
 */
using UnityEngine;
using PrireLin.Managers;
using PureMVC.Patterns;
using NetProtocol;

public class PartyProxy : Proxy
{

    public static string NAME = "PartyProxy";
    /// <summary>
    /// constructor
    /// </summary>
    public PartyProxy()
        : base(NAME)
    {
    }

    #region     RegisterProxy: Register handle that should be run while proxy register

    /// <summary>
    /// OnRegister 
    /// </summary>
    public override void OnRegister()
    {
        // OnRemove detaches exactly this source, name and handler, so the three must stay in step.
        EventManager.instance.AddEventListener(PartyManager.instance, "PARTY_INFO_UDPATE", _OnPartyInfoUpdate);
    }

    /// <summary>
    /// OnRemove  handle
    /// </summary>
    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(PartyManager.instance, "PARTY_INFO_UDPATE", _OnPartyInfoUpdate);
    }
    #endregion

    private void _OnPartyInfoUpdate(params object[] args)
    {
        SendNotification(PartyNotes.PARTY_INFO_UDPATE);
    }
    /// <summary>
    /// 创建队伍
    /// </summary>
    public void CreateParty()
    {
        // If the feature is locked nothing is sent, and the hint appears only when a config entry
        // exists for it.
        if (ManagerTemplate<PlayerManager>.instance.CheckOwnFunction((int)(UIToFuncmenu.organizeteams)))
        {
            ProtocolManager.instance.SendMessage(13024, null);
        }
        else
        {
            Config.FuncCfg cfg = ManagerTemplate<UIManager>.instance.GetFuncCfgWithOpenIndex((int)(UIToFuncmenu.organizeteams));
            if (cfg != null)
            {
                TipsManager.ShowTip(cfg.openHint);
            }
        }
    }
    /// <summary>
    /// 邀请玩家加入组队
    /// </summary>
    public void InviteTarget(object body)
    {
        if (ManagerTemplate<PlayerManager>.instance.CheckOwnFunction((int)(UIToFuncmenu.organizeteams)))
        {
            // When not yet in a party, the create message is sent first and the invite right after
            // it, back to back. CreateParty repeats the feature check, which has just passed.
            if (!ManagerTemplate<PartyManager>.instance.isInParty)
            {
                CreateParty();
            }
            ProtocolManager.instance.SendMessage(13025, body);
        }
        else
        {
            Config.FuncCfg cfg = ManagerTemplate<UIManager>.instance.GetFuncCfgWithOpenIndex((int)(UIToFuncmenu.organizeteams));
            if (cfg != null)
            {
                TipsManager.ShowTip(cfg.openHint);
            }
        }
    }
    /// <summary>
    /// 回复组队邀请
    /// </summary>
    public void ReplyInvite(object body)
    {
        // Replies, quitting and leader actions send the body as given, with no feature check.
        ProtocolManager.instance.SendMessage(13026, body);
    }
    /// <summary>
    /// 申请加入队伍
    /// </summary>
    public void ApplyTeam(object body)
    {
        if (ManagerTemplate<PlayerManager>.instance.CheckOwnFunction((int)(UIToFuncmenu.organizeteams)))
        {
            ProtocolManager.instance.SendMessage(13027, body);
        }
        else
        {
            Config.FuncCfg cfg = ManagerTemplate<UIManager>.instance.GetFuncCfgWithOpenIndex((int)(UIToFuncmenu.organizeteams));
            if (cfg != null)
            {
                TipsManager.ShowTip(cfg.openHint);
            }
        }
    }
    /// <summary>
    /// 回复申请加入队伍
    /// </summary>
    public void ReplyApply(object body)
    {
        ProtocolManager.instance.SendMessage(13028, body);
    }
    /// <summary>
    /// 退出队伍
    /// </summary>
    public void QuitParty()
    {
        ProtocolManager.instance.SendMessage(13031, null);
    }
    /// <summary>
    /// 踢出队伍的队员
    /// </summary>
    public void KickMember(object body)
    {
        ProtocolManager.instance.SendMessage(13030, body);
    }

    public void AssignLeader(object body)
    {
        ProtocolManager.instance.SendMessage(13029, body);
    }
    /// <summary>
    /// 快速组队
    /// </summary>
    public void RandomJoin()
    {
        ProtocolManager.instance.SendMessage(13023, null);
    }

    public void GetNearPlayerList(int page)
    {
        NearbyPlayerTeamInfoReq info = new NearbyPlayerTeamInfoReq();
        // The page is cast to byte, so pages above 255 wrap: page 256 would be sent as 0.
        info.page = (byte)page;
        ProtocolManager.instance.SendMessage(13034, info);
    }

    public void GetNearPlayerScenePosition(object body)
    {
        ProtocolManager.instance.SendMessage(13035, body);
    }
}
