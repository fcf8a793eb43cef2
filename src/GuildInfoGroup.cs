/*
 * Drives the guild information page. ShowInfo copies the guild record held by GuildManager into
 * the name, position, level, fund and benefit widgets. It also uses the manager's permission
 * checks to show the level-up button and to enable the notice editor. Every notice path (submit, a
 * select change or the modify button) ends in OnClickConfirmNotice, which sends the edit through
 * the PureMVC facade only when the text differs from lastNotice. Enabling the page asks
 * GuildManager for fresh guild data.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using NetProtocol;
using PrireLin.Net;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;


public class GuildInfoGroup : MonoBehaviour
{

    public UILabel TxtName;
    public UILabel TxtMyPosition;
    public UILabel TxtLvUpDonate;
    public UIInput txtContent;

    public UIButton btnModifyNotice;
    public UIButton btnShowLog;
    public UIButton btnManagerMember;

  

    public UISlider LvSlider;
    public List<UIToggle> LvTogGroup;
    public List<UILabel> TxtGroup;
    public UIButton BtnLevelUp;
    public ClonePrefab nLevePlane;
    public GameObject InfoView;

    /// <summary>
    /// Holds the notice as last received from GuildManager, not the placeholder shown when that
    /// notice is empty. Edits are compared against this value.
    /// </summary>
    string lastNotice = "";

    void Start()
    {
        txtContent.label.overflowMethod = UILabel.Overflow.ResizeHeight;
        txtContent.label.maxLineCount = 3;
        EventDelegate.Add(txtContent.onSubmit, OnSubmitNotice);
        Pool.GetComponent<UIEventListener>(BtnLevelUp).onClick = OnClickLevelUp;
        Pool.GetComponent<UIEventListener>(btnShowLog).onClick = OnClickShowLog;
        Pool.GetComponent<UIEventListener>(btnManagerMember).onClick = OnClickManagerMember;
        Pool.GetComponent<UIEventListener>(btnModifyNotice).onClick = OnModifyNotice;
        Pool.GetComponent<UIEventListener>(txtContent).onSubmit = OnModifyNoticeSubmit;
        Pool.GetComponent<UIEventListener>(txtContent).onSelect = OnModifyNoticeSelect;
    }



    void OnClickManagerMember(GameObject go)
    {
        CloseParam closeData = new CloseParam();
        closeData.name = "UI/Prefab/Guild/GuildPanel";
        UIManager.instance.ShowUIPanel("UI/Prefab/Guild/Page/Member/MemberView", true, string.Empty, 0, closeData);
    }

    void OnClickShowLog(GameObject go)
    {
        CloseParam closeData = new CloseParam();
        closeData.name = "UI/Prefab/Guild/GuildPanel";
        UIManager.instance.ShowUIPanel("UI/Prefab/Guild/Page/Log/GuildLogPanel", true, string.Empty, 0, closeData);
    }

    /// <summary>
    /// Fires on select and deselect alike because the state flag is ignored. The enabled check
    /// stops members without edit rights from sending anything.
    /// </summary>
    void OnModifyNoticeSelect(GameObject go, bool state)
    {
        if (txtContent.enabled)
        {
            OnClickConfirmNotice(null);
        }
    }

    void OnModifyNoticeSubmit(GameObject go)
    {
        if (txtContent.enabled)
        {
            OnClickConfirmNotice(null);
        }
    }

   

    void OnModifyNotice(GameObject go)
    {
        // Focuses the input when its text still matches the stored notice, so the confirm step
        // sends nothing. Edited text is unfocused and then sent.
        txtContent.isSelected = txtContent.value == lastNotice;
        OnClickConfirmNotice(null);
    }

    void OnSubmitNotice()
    {
        OnClickConfirmNotice(null);
    }

    void OnClickConfirmNotice(GameObject go)
    {
        if (txtContent.value == lastNotice) return;

        TipsManager.ShowTip(2016);
        Facade.Instance.SendNotification(GuildCommand.NAME, txtContent.value, "EDIT_GUILD_NOTICE");
    }

    void OnClickLevelUp(GameObject go)
    {
        nLevePlane.SetActive(true);
    }

    public void ShowInfo()
    {
        GuildDetailInfo info = GuildManager.instance.guildInfo;
        if (info == null) return;
        if (GuildManager.instance.guildInfo.notice == string.Empty)
            txtContent.value = "欢迎加入帮会，快和兄弟们一起去打帮会副本，挑战掘金之路吧！";
        else
            txtContent.value = GuildManager.instance.guildInfo.notice;
        lastNotice = GuildManager.instance.guildInfo.notice;
        TxtName.text = info.name;
        TxtMyPosition.text = OTManager.instance.GetOT("guild_member_position" + GuildManager.instance.memberInfo.position);
        // Shown only when a config exists for the next level, so the top level hides it, and only
        // when the manager allows levelling up.
        BtnLevelUp.gameObject.SetActive(GuildManager.instance.GetGuildUpConfig(info.level + 1) != null && GuildManager.instance.CanLevelUpGuild());
        btnModifyNotice.gameObject.SetActive(GuildManager.instance.CanEditNotice());
        // Ties editing to the modify button's visibility, so only members allowed to edit notices
        // get a live input.
        txtContent.enabled = btnModifyNotice.gameObject.activeInHierarchy;
        // Level 5 or higher fills the bar. Below that, each level adds 0.2 to a 0.14 start, e.g.
        // level 1 gives 0.14 and level 3 gives 0.54.
        LvSlider.value = GuildManager.instance.guildInfo.level >= 5 ? 1 : 0.14f + (GuildManager.instance.guildInfo.level - 1) * 0.2f;
        for (int i = 0; i < LvTogGroup.Count; i++)
        {
            // Turns toggle i on while the level exceeds i, so a level-3 guild lights the first
            // three.
            LvTogGroup[i].value = GuildManager.instance.guildInfo.level > i;
        }
        TxtLvUpDonate.text = GuildManager.instance.guildInfo.cur_fund_value.ToString();
        GuildUplv guildUplv = GuildManager.instance.GetGuildUpConfig(GuildManager.instance.guildInfo.level);
        // Clears labels beyond the current level's benefit list, so text from a previously shown
        // level does not linger.
        for (int i = 0; i < TxtGroup.Count; i++)
        {
            if (guildUplv.upvlBenefit.Count > i)
                TxtGroup[i].text = guildUplv.upvlBenefit[i];
            else
                TxtGroup[i].text = "";
        }


    }

     void OnEnable()
    {
        GuildManager.instance.GetGuildInfo();
        btnManagerMember.hint.status = GuildManager.instance.memberRecruitStatus();
        GuildManager.instance.updateShineMemberRecruit();
    }

}
