/*
 * Confirmation dialog for appointing a member to a position. SetData stores the target and the
 * requested edit type and fills the name, level, career and prompt labels. OK sends one
 * APPOINT_PLAYER notification with that type and the target's id, then hides; Cancel just hides.
 */
using System.Collections.Generic;
using PrireLin.Display;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class MemberArrangeView : UIViewBase
{
    public UIButton BtnClose;
    public UIButton BtnOK;
    public UIButton BtnCancel;
    public UILabel txtName;
    public UILabel txtLV;
    public UILabel txtCareer;
    public UILabel txtTip;
    public UILabel txtLeaderTip;

    private MemberInfo lastInfo;
    private MemberEditObj.editType toType;

    public ClonePrefab nClone;
    private void Awake()
    {
        Pool.GetComponent<UIEventListener>(BtnCancel).onClick = OnClickCancel;
        Pool.GetComponent<UIEventListener>(BtnOK).onClick = OnClickOK;
    }

    public void SetData(MemberInfo info, MemberEditObj.editType type)
    {
        toType = type;
        lastInfo = info;
        int positionType = GetPositionType(type);
        txtName.text = info.name;
        txtLV.text = info.level.ToString();
        txtCareer.text = OTManager.Get("career" + info.career);
        // The extra leader warning label is shown only for a leader appointment.
        txtLeaderTip.active = type == MemberEditObj.editType.appointLeader;
        txtTip.text = OTManager.Get("guild_appoint_tip", OTManager.Get("guild_member_position" + positionType));
    }

    /// <summary>
    /// Maps the edit type to the position number used in text keys: leader 1, vice leader 2, team
    /// leader 3, any other type 0.
    /// </summary>
    private int GetPositionType(MemberEditObj.editType type)
    {
        int position = 0;
        if (type == MemberEditObj.editType.appointLeader)
        {
            position = 1;
        }
        else if (type == MemberEditObj.editType.appointViceLeader)
        {
            position = 2;
        }
        else if (type == MemberEditObj.editType.appointTeamLeader)
        {
            position = 3;

        }
        return position;
    }

    private void OnClickClose()
    {
        // Hidden, not pooled: its ClonePrefab shows it again in place, so SetData runs before each reuse.
        this.gameObject.SetActive(false);
    }

    private void OnClickOK(GameObject go)
    {
        MemberEditObj obj = new MemberEditObj();
        List<long> ids = new List<long>();
        // lastInfo must be set by SetData before OK is pressed.
        ids.Add(lastInfo.id);
        obj.type = (byte)toType;
        obj.ids = ids;
        Facade.Instance.SendNotification(GuildCommand.NAME, obj, "APPOINT_PLAYER");
        OnClickClose();
    }
    private void OnClickCancel(GameObject go)
    {
        OnClickClose();
    }
}
