/*
 * Detail panel for one guild member, with chat, friend, remove-member and leave-guild actions. It
 * starts on the local player's own record and switches to another member when GuildMangerView
 * calls UpdatePlayerInfo. On GET_MEMBER_LIST_COMP it redraws the stored member, or falls back to
 * the player if that member is gone. The player's own record shows the MyContrl controls and
 * another member's shows MemberContrl. Remove and arrange are enabled only when permitted and the
 * player's position number is lower than the member's.
 */
using NetProtocol;
using UnityEngine;
using PureMVC.Patterns;
using PrireLin.Managers;

public class MemberInfoGroup : MonoBehaviour
{
    public UILabel TxtNickname;
    public UILabel TxtSex;
    public UILabel TxtCareer;
    public UILabel TxtLevel;
    public UILabel TxtFight;
    public UILabel TxtContribute;
    public UIButton BtnChat;
    public UIButton BtnFriend;
    public UIButton BtnArrange;
    public UIButton BtnQuitMember;
    public UIButton BtnQuitGuild;
    public GameObject MemberContrl;
    public GameObject MyContrl;

    /// <summary>
    /// Member last shown through UpdatePlayerInfo; it stays null until a row is selected, and the
    /// chat, friend and remove handlers check it.
    /// </summary>
    private MemberInfo lastInfo;
    private void Start()
    {
        Pool.GetComponent<UIEventListener>(this.BtnChat).onClick = new UIEventListener.VoidDelegate(this.OnClickChat);
        Pool.GetComponent<UIEventListener>(this.BtnFriend).onClick = new UIEventListener.VoidDelegate(this.OnClickBtnFriend);
        Pool.GetComponent<UIEventListener>(this.BtnArrange).onClick = new UIEventListener.VoidDelegate(this.OnClickBtnArrange);
        Pool.GetComponent<UIEventListener>(this.BtnQuitMember).onClick = new UIEventListener.VoidDelegate(this.OnClickBtnQuitMember);
        Pool.GetComponent<UIEventListener>(this.BtnQuitGuild).onClick = new UIEventListener.VoidDelegate(this.OnClickBtnQuitGuild);
        EventManager.instance.AddEventListener(EventManager.instance, "GET_MEMBER_LIST_COMP", new EventListener(this.UpdateMemberInfo));
        this.ShowPlayerInfo(ManagerTemplate<GuildManager>.instance.getMemberInfo(PlayerManager.me.id));
    }

    private void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_MEMBER_LIST_COMP", new EventListener(this.UpdateMemberInfo));
    }

    private void OnClickBtnQuitGuild(GameObject go)
    {
        Pool.Get("UI/Prefab/Guild/Page/Member/QuitGuildPanel", Scene.Instance.uiLayer);
    }

    /// <summary>
    /// Only lastInfo's id is used to test membership; the stored lastInfo object itself is redrawn,
    /// not the record looked up here.
    /// </summary>
    private void UpdateMemberInfo(params object[] args)
    {
        if (this.lastInfo == null) return;
        MemberInfo info = ManagerTemplate<GuildManager>.instance.getMemberInfo(this.lastInfo.id);
        if (info != null)
        {
            this.ShowPlayerInfo(this.lastInfo);
        }
        else
        {
            this.ShowPlayerInfo(ManagerTemplate<GuildManager>.instance.getMemberInfo(PlayerManager.me.id));
        }
    }

    private void OnClickBtnQuitMember(GameObject go)
    {
        // Permission is checked first. Then the target must be set and must not be the player
        // before the confirm panel opens with that member.
        if (!ManagerTemplate<GuildManager>.instance.CanQuitMember())
        {
            TipsManager.ShowOTTip("guild_limit_position", new string[0]);

    }
        else if ((this.lastInfo != null) && (this.lastInfo.id != PlayerManager.me.id))
    {
        Pool.Get("UI/Prefab/Guild/Page/Member/QuitMemberComfirmPanel", Scene.Instance.uiLayer).GetComponent<QuitMemberConfirmPanel>().SetData(this.lastInfo);
    }
    else
    {
        TipsManager.ShowOTTip("no_member_selected", new string[0]);
    }
    }

    private void OnClickBtnArrange(GameObject go)
    {

    }

    private void OnClickBtnFriend(GameObject go)
    {
        if ((this.lastInfo != null) && (this.lastInfo.id != PlayerManager.me.id))
        {
            // The friend search is sent with the member's name, not the id.
            Facade.Instance.SendNotification(Social_NewCommand.NAME, this.lastInfo.name, "_SOCIAL_LOOKFOR_FRIEND");
        }
        else
        {
            TipsManager.ShowOTTip("no_member_selected", new string[0]);
        }
    }

    private void OnClickChat(GameObject go)
    {
        if ((this.lastInfo != null) && (this.lastInfo.id != PlayerManager.me.id))
        {
            // Private chat is requested by notification, carrying the member's id and name.
            ChatPrivateOBJ cpo = new ChatPrivateOBJ();
            cpo.playerID = this.lastInfo.id;
            cpo.playerName = this.lastInfo.name;
            Facade.Instance.SendNotification("CHAT_PRIVATE", cpo);
        }
        else
        {
            TipsManager.ShowOTTip("no_member_selected", new string[0]);
        }
    }

    public void UpdatePlayerInfo(NoticeMemberInfoItem item)
    {
        this.lastInfo = item.info;
        this.ShowPlayerInfo(this.lastInfo);
    }

    private void ShowPlayerInfo(MemberInfo info)
    {
        // A null info leaves the labels and both control groups as they were.
        if (info != null)
        {
            this.TxtNickname.text = info.name;
            this.TxtSex.text = OTManager.Get("sex" + info.sex);
            this.TxtCareer.text = OTManager.Get("career" + info.career);
            this.TxtLevel.text = info.level.ToString();
            this.TxtFight.text = info.combat.ToString();
            this.TxtContribute.text = info.donate.ToString();
        }
        if (info == null) return;
        if (info.id == PlayerManager.me.id)
        {
            this.MyContrl.SetActive(true);
            this.MemberContrl.SetActive(false);
        }
        else
        {
            this.MyContrl.SetActive(false);
            this.MemberContrl.SetActive(true);
        }
        if (info != null)
        {
            // Buttons are enabled only when the player's position number is smaller than the
            // member's. With the player at 1 and the member at 3 they follow the permission
            // checks; with the player at 3 and the member at 1 both are disabled.
            int position = ManagerTemplate<GuildManager>.instance.getMemberInfo(PlayerManager.me.id).position;
            this.BtnQuitMember.isEnabled = ManagerTemplate<GuildManager>.instance.CanQuitMember() && (position < info.position);
            this.BtnArrange.isEnabled = ManagerTemplate<GuildManager>.instance.CanArrangeMember() && (position < info.position);
        }
    }
}
/// <summary>
/// Payload of CHAT_PRIVATE, holding the target player's id and name.
/// </summary>
public class ChatPrivateOBJ
{
    public long playerID;
    public string playerName;
    public int playerVIP;
}
