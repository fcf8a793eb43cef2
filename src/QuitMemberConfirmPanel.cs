/*
 * Confirmation dialog for removing a member from the guild. SetData shows the target's name, level
 * and position. OK sends the removal, and Cancel or Close destroys the dialog.
 */
using System.Collections.Generic;
using PrireLin.Display;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class QuitMemberConfirmPanel : UIViewBase
{
    public UILabel txtTip;
    public UILabel txtPosition;
    public UILabel txtLevel;

    public UIButton BtnOK;
    public UIButton BtnCancel;
    public UIButton BtnClose;

    private MemberInfo info;
    private void Awake()
    {
        Pool.GetComponent<UIEventListener>(BtnOK).onClick = OnClickOK;
        Pool.GetComponent<UIEventListener>(BtnCancel).onClick = OnClickCancel;
        Pool.GetComponent<UIEventListener>(BtnClose).onClick = OnClickCancel;
    }

    public void SetData(MemberInfo data)
    {
        info = data;
        txtTip.text = OTManager.Get("guild_quit_member", info.name);
        txtLevel.text = info.level.ToString()+"级";
        // Position text comes from the guild_member_position key plus the position number, the
        // same key used in the other guild views.
        txtPosition.text = OTManager.Get("guild_member_position" + info.position);
    }

    private void OnClickCancel(GameObject go)
    {
        // Destroys the dialog rather than hiding it, so no state from it survives a cancel or a
        // confirmation.
        UnityEngine.Object.Destroy(this.gameObject);
    }

    private void OnClickOK(GameObject go)
    {
        MemberEditObj obj = new MemberEditObj();
        // Removal uses the same APPOINT_PLAYER notification as promotion, with the quit type
        // and a single id.
        obj.type = (int)MemberEditObj.editType.quit;
        List<long> ids = new List<long>();
        ids.Add(info.id);
        obj.ids = ids;
        Facade.Instance.SendNotification(GuildCommand.NAME, obj, "APPOINT_PLAYER");
        OnClickCancel(null);
    }
}
