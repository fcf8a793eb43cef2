/*
 * Popup for changing one member's guild position. SetData records the target and enables each
 * button from the viewer's and the target's positions, and each change is validated before acting.
 * Cancel sends the normal-appointment notification directly, while promotions hand off to a
 * MemberArrangeView confirmation and removal to a QuitMemberConfirmPanel, both opened through
 * ClonePrefab. Every action path that gets past its checks ends by hiding this popup. Positions
 * are numbered so that a smaller value is the higher rank.
 */
using System.Collections.Generic;
using PrireLin.Display;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

public class ArrangePositionView : MonoBehaviour {

    public UIButton BtnLeader;
    public UIButton BtnViceLeader;
    public UIButton BtnTeamLeader;
    public UIButton BtnCancel;
    public UIButton BtnQuit;
    public UIButton BtnClose;
    public ClonePrefab Clone_Quit;
    public ClonePrefab Clone;

    /// <summary>
    /// Target chosen by SetData. Every click handler reads it, so SetData must run before any
    /// button is used.
    /// </summary>
    private MemberInfo showedInfo;

    /// <summary>
    /// Tip ids passed to TipsManager.ShowTip when CheckModified refuses a second vice leader or
    /// another team leader.
    /// </summary>
    private int tipsSetViceLeader = 2094;
    private int tipsSetGroupLeader = 2095;
    private void Awake()
    {
        Pool.GetComponent<UIEventListener>(BtnQuit).onClick = OnClickQuit;
        Pool.GetComponent<UIEventListener>(BtnClose).onClick = OnClickClose;
        Pool.GetComponent<UIEventListener>(BtnLeader).onClick = OnClickLeader;
        Pool.GetComponent<UIEventListener>(BtnViceLeader).onClick = OnClickViceLeader;
        Pool.GetComponent<UIEventListener>(BtnTeamLeader).onClick = OnClickTeamLeader;
        Pool.GetComponent<UIEventListener>(BtnCancel).onClick = OnClickCancel;
    }

    /// <summary>
    /// Passes 0 as the requested position, so the same-position check never fires here; SetData
    /// disables BtnCancel for position 4 instead.
    /// </summary>
    private void OnClickCancel(GameObject go)
    {
        if (!CheckModified(0))
        {
            return;
        }
        MemberEditObj obj = new MemberEditObj();
        List<long> ids = new List<long>();
        ids.Add(showedInfo.id);
        obj.type = (int)MemberEditObj.editType.appointNormal;
        obj.ids = ids;
        Facade.Instance.SendNotification(GuildCommand.NAME, obj, "APPOINT_PLAYER");
        OnClickClose(null);
    }

    /// <summary>
    /// Checks run in this order. The caller must outrank the target, the new position must differ
    /// from the current one, a second vice leader is refused, and team leader is refused once
    /// groupLeaderCount exceeds 3.
    /// </summary>
    private bool CheckModified(int position)
    {
        // Equal rank also fails: a viewer at position 2 cannot change another member at position
        // 2.
        if(ManagerTemplate<GuildManager>.instance.memberInfo.position>=showedInfo.position)
        {
            TipsManager.ShowOTTip("guild_limit_position");
            return false;
        }
        if(position==showedInfo.position)
        {
            TipsManager.ShowOTTip("guild_same_position", OTManager.Get("guild_member_position" + position));
            return false;
        }

        if(ManagerTemplate<GuildManager>.instance.viceLeaderCount>0 && position ==2)
        {
            TipsManager.ShowTip(tipsSetViceLeader);
            return false;
        }
        if (ManagerTemplate<GuildManager>.instance.groupLeaderCount > 3 && position == 3)      
        {
            TipsManager.ShowTip(tipsSetGroupLeader);   
            return false;
        }
        return true;
    }

    private void OnClickClose(GameObject go)
    {
        this.gameObject.SetActive(false);
    }
    public void SetData(MemberInfo info)
    {
        showedInfo = info;
        BtnLeader.isEnabled = ManagerTemplate<GuildManager>.instance.IsGuildLeader();
        // Because a smaller number is the higher rank, vice leader needs a viewer at position 1,
        // and team leader a viewer at position 1 or 2.
        BtnViceLeader.isEnabled = (ManagerTemplate<GuildManager>.instance.memberInfo.position < 2);
        BtnTeamLeader.isEnabled = (ManagerTemplate<GuildManager>.instance.memberInfo.position < 3);
        // Removal is only offered for members the viewer strictly outranks.
        BtnQuit.isEnabled = info.position > ManagerTemplate<GuildManager>.instance.memberInfo.position;
        BtnCancel.isEnabled = (info.position != 4);
    }

    private void OnClickTeamLeader(GameObject go)
    {
        if (!CheckModified(3))
        {
            return;
        }
        OnClickConfirm(MemberEditObj.editType.appointTeamLeader);
    }

    private void OnClickViceLeader(GameObject go)
    {
        if (!CheckModified(2))
        {
            return;
        }
        OnClickConfirm(MemberEditObj.editType.appointViceLeader);
    }


    private void OnClickLeader(GameObject go)
    {
        if (!CheckModified(1))
        {
            return;
        }
        OnClickConfirm(MemberEditObj.editType.appointLeader);
    }

    private void OnClickQuit(GameObject go)
    {
        if (!ManagerTemplate<GuildManager>.instance.CanQuitMember())
        {
            TipsManager.ShowOTTip("guild_limit_position");
            return;
        }
        // The viewer's own entry is refused with a tip instead of opening the removal
        // confirmation.
        if (showedInfo != null && showedInfo.id != PlayerManager.me.id)
        {
            Clone_Quit.SetActive(true);
            Clone_Quit.instance.GetComponent<QuitMemberConfirmPanel>().SetData(showedInfo);
        }
        else
        {
            TipsManager.ShowOTTip("no_member_selected");
        }
        OnClickClose(null);
    }

    /// <summary>
    /// Shows the confirmation with the target and the requested type. The notification is only sent
    /// if the player presses OK there.
    /// </summary>
    private void OnClickConfirm( MemberEditObj.editType type)
    {
        Clone.SetActive(true);
        Clone.instance.GetComponent<MemberArrangeView>().SetData(showedInfo, type);
        OnClickClose(null);
    }
}
