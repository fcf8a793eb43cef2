/*
 * Shows the hero's party as rows of name, level and power and turns a row's click into a selection
 * on the party panel. RefreshMemberList keeps its own copy of the members, and UpdateMembersInfo,
 * UpdateMembersOutLook and OnSelect all read that copy by row index, so it must be filled before
 * them. Row i always shows member i.
 */
using System.Collections.Generic;
using UnityEngine;
using NetProtocol;

/// <summary>
/// The members of the player's party, a row each (name, level, power); choosing another member's
/// row selects that member on the party panel for the leader's buttons.
/// </summary>
public class MemberList : MonoBehaviour
{
    public PartyPanel panel;
    public UILabel[] txtNames;
    public UILabel[] txtLevels;
    public UILabel[] txtPowers;
    public UIToggle[] toggles;
    public RoleEquipView[] roleViews;

    private List<PlayerTeamMemberInfo> _members = new List<PlayerTeamMemberInfo>();

    void Start()
    {
        if (toggles == null)
        {
            return;
        }
        for (int i = 0; i < toggles.Length; i++)
        {
            int index = i;
            // Copying i into index gives each click handler its own row number; capturing i itself
            // would make every click see the loop's final value.
            UIEventListener.Get(toggles[i].gameObject).onClick = go => OnSelect(index);
        }
    }

    public void RefreshMemberList(List<PlayerTeamMemberInfo> members)
    {
        // Copying the list keeps rows steady if the caller's list changes later; null becomes an
        // empty list, so every row is hidden and blanked, which is all ClearPartyInfo does.
        _members = members == null ? new List<PlayerTeamMemberInfo>() : new List<PlayerTeamMemberInfo>(members);
        int rows = txtNames == null ? 0 : txtNames.Length;
        for (int i = 0; i < rows; i++)
        {
            bool has = i < _members.Count;
            // A row's visibility hangs on its name label's parent; with 3 members and 5 rows, rows
            // 3 and 4 are hidden and blanked.
            txtNames[i].transform.parent.gameObject.SetActive(has);
            txtNames[i].text = has ? _members[i].name : string.Empty;
            SetText(txtLevels, i, has ? _members[i].level.ToString() : string.Empty);
            SetText(txtPowers, i, has ? _members[i].combat.ToString() : string.Empty);
        }
    }

    /// <summary>
    /// Fresh details of the members (level and power) as the server sent them.
    /// </summary>
    public void UpdateMembersInfo(List<PlayerGetOtherPlayerInfoResp> infos)
    {
        if (infos == null)
        {
            return;
        }
        for (int i = 0; i < _members.Count; i++)
        {
            // Replies are matched by member id, not order; a member without a reply keeps the
            // level and power from RefreshMemberList.
            PlayerGetOtherPlayerInfoResp info = infos.Find(e => e.other_id == _members[i].id);
            if (info != null && info.player_info != null)
            {
                SetText(txtLevels, i, info.player_info.lv.ToString());
                SetText(txtPowers, i, info.player_info.power.ToString());
            }
        }
    }

    /// <summary>
    /// Shows each member's looks on its row; null clears them all.
    /// </summary>
    public void UpdateMembersOutLook(List<PlayerImageQueryResp> images)
    {
        if (roleViews == null)
        {
            return;
        }
        for (int i = 0; i < roleViews.Length; i++)
        {
            PlayerImageQueryResp image = null;
            if (images != null && i < _members.Count)
            {
                long id = _members[i].id;
                image = images.Find(e => e.id == id);
            }
            // A row with no matching image is hidden, as is every row past the member count or
            // when images is null.
            roleViews[i].gameObject.SetActive(image != null);
            if (image != null)
            {
                List<OutlookPopertyList> outlooks = image.outlook == null ? new List<OutlookPopertyList>() : new List<OutlookPopertyList>(image.outlook);
                roleViews[i].UpdateRoleView(outlooks, _members[i].career, _members[i].sex);
            }
        }
    }

    public void ClearPartyInfo()
    {
        RefreshMemberList(null);
    }

    private void SetText(UILabel[] labels, int i, string text)
    {
        if (labels != null && i < labels.Length)
        {
            labels[i].text = text;
        }
    }

    private void OnSelect(int index)
    {
        // Clicks on rows past the current members are ignored.
        if (panel == null || index >= _members.Count)
        {
            return;
        }
        PlayerTeamMemberInfo member = _members[index];
        bool isOther = member.id != PlayerManager.me.id;
        // Choosing the hero's own row clears the panel's selection.
        panel.selectMemberInfo = isOther ? member : null;
        // PartyMediator turns the leader's buttons on for another member only when the hero leads.
        PureMVC.Patterns.Facade.Instance.SendNotification(isOther ? PartyNotes.PARTY_SELECT_MEMBER : PartyNotes.PARTY_SELECT_SELF, member);
    }
}
