/*
 * Drives the guild window's close button and the red hints on the donate and apply tabs. Both
 * hints are refreshed on Start and again when EventManager raises GET_APPLIED_PLAYER_LIST_COMP or
 * CONTRIBUTE_TO_GUILD_COMP. Both listeners are removed in OnDestroy.
 */
using UnityEngine;
using System;
using PrireLin.Managers;
using PureMVC.Patterns;

public class GuildButtonGroup : MonoBehaviour
{
    public UIButton BtnClose;

    public UIToggle BtnGuildInfo;
    public UIToggle BtnManager;
    public UIToggle BtnDonate;
    public UIToggle BtnApply;
    public UIToggle BtnArea;
    public UIToggle BtnRank;

    public RedHintView DonateRedHintView;
    public RedHintView ApplyRedHintView;

    void Start()
    {
        EventManager.instance.AddEventListener(EventManager.instance, "GET_APPLIED_PLAYER_LIST_COMP", SetApplyRedHint);
        EventManager.instance.AddEventListener(EventManager.instance, "CONTRIBUTE_TO_GUILD_COMP", SetDonateRedHint);
        Pool.GetComponent<UIEventListener>(BtnClose).onClick = OnClickClose;
        SetDonateRedHint();
        SetApplyRedHint();
    }

    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_APPLIED_PLAYER_LIST_COMP", SetApplyRedHint);
        EventManager.instance.RemoveEventListener(EventManager.instance, "CONTRIBUTE_TO_GUILD_COMP", SetDonateRedHint);
    }

    void SetApplyRedHint(params object[] args)
    {
        // The apply hint appears only when the player may edit applications and at least one
        // applicant exists. The applicant count is passed as the badge number.
        ApplyRedHintView.ShowHint(ManagerTemplate<GuildManager>.instance.CanEditApplied() && ManagerTemplate<GuildManager>.instance.appliedPlayerDict.Count > 0, ManagerTemplate<GuildManager>.instance.appliedPlayerDict.Count);
    }

    void SetDonateRedHint(params object[] args)
    {
        // The badge shows the sum of the remaining coin and stone donations; for example, 1 coin
        // and 2 stone show 3, and 0 hides the hint.
        int donateCount = ManagerTemplate<GuildManager>.instance.GetDonateCountData("coin").remaincount 
            + ManagerTemplate<GuildManager>.instance.GetDonateCountData("stone").remaincount;
        DonateRedHintView.ShowHint(donateCount > 0, donateCount);
    }


    void OnClickClose(GameObject go)
    {
        // Closing sends GUILD_SHOW_PANEL rather than closing the panel directly.
        Facade.Instance.SendNotification("GUILD_SHOW_PANEL");
    }
}
