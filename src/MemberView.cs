/*
 * Guild member tab showing nine members per page in sorted order, with buttons to leave the guild
 * and to open the applicant list. On enable it recomputes the page count, hides any open applicant
 * view and redraws, and page changes redraw the current page. The applicant view is loaded from
 * the pool once and is then shown or hidden; its close callback restores the operation view and
 * refreshes the recruit hint. ArrangeMemberPosition opens the position popup for a clicked member.
 */
using System.Collections.Generic;
using PrireLin.Display;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using System.Linq;

public class MemberView : Panel
{
    /// <summary>
    /// ShowMemberList creates rows lazily, up to nine, and reuses them afterwards.
    /// </summary>
    private List<MemberInfoItem> items = new List<MemberInfoItem>();
    public GameObject itemTemplate;
    public PageGroupView PageView;
    public UIButton BtnQuitGuild;
    public UIButton BtnApplyMember;

    public GameObject OpreateView;

    public UIGrid gridGroup;
    public ArrangePositionView arrangeView;
    private ApplyMemberView ApplyView;
    private void OnEnable()
    {
        SetMemberList();
        OpreateView.SetActive(true);
        if (ApplyView != null)
            ApplyView.gameObject.SetActive(false);

        BtnApplyMember.hint.status = ManagerTemplate<GuildManager>.instance.memberRecruitStatus();
        ShowMemberList();
    }

    private void Awake()
    {
        PageView.AddChangeCallback(OnPageChange);

        Pool.GetComponent<UIEventListener>(BtnQuitGuild).onClick = OnClickQuitGuild;
        Pool.GetComponent<UIEventListener>(BtnApplyMember).onClick = OnClickApplyMember;
    }

    private void OnPageChange()
    {
        ShowMemberList();
    }
    #region Button Callback

    private void OnClickApplyMember(GameObject go)
    {
        
        OpreateView.SetActive(false);
        if (ApplyView == null)
        {
            // The first open loads the prefab under this panel and places it at a fixed local
            // position. The close callback hides it for reuse rather than releasing it.
            ApplyView = Pool.Get("UI/Prefab/Guild/Page/Member/ApplyMemberView", this.transform).GetComponent<ApplyMemberView>();
            ApplyView.transform.localPosition = new Vector3(-476f, 294f, 0);
            ApplyView.addCloseCallBack(delegate()
            {
                OpreateView.SetActive(true);
                ApplyView.gameObject.SetActive(false);

                BtnApplyMember.hint.status = ManagerTemplate<GuildManager>.instance.memberRecruitStatus();
            });

        }
        else
        {
            ApplyView.gameObject.SetActive(true);
        }
    }

    public void UpdateApplyView(){

        UnityEngine.Debug.Log("====================== update apply view ");
        // The applicant list is reloaded only when it is open; the recruit hint is refreshed
        // either way.
        if (ApplyView != null && ApplyView.gameObject.activeInHierarchy)
        {
            ApplyView.SetMemberList();
        }
        BtnApplyMember.hint.status = ManagerTemplate<GuildManager>.instance.memberRecruitStatus();
        ManagerTemplate<GuildManager>.instance.updateShineMemberRecruit();
    }

    private void OnClickQuitGuild(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/Page/Member/QuitGuildPanel", false, string.Empty, 0, null,100);
    }
    #endregion

    public void SetMemberList()
    {
        List<MemberInfo> aaa = ManagerTemplate<GuildManager>.instance.MemberInfoList;
        // Nine members per page: 20 members gives ceil(2.22) = 3 pages.
        float totalX = aaa.Count * 1.0f / 9 * 1.0f;
        int totalPage = (int)Mathf.Ceil(totalX);

        PageView.SetMaxPage(totalPage);

    }

    /// <summary>
    /// Online members (offine_time 0) come first, then lower position numbers, then higher donate,
    /// level and combat. Example: of two online members at position 3 with donate 50 and 80, the
    /// one with 80 comes first.
    /// </summary>
    private int CompareMemberInfo(MemberInfo a, MemberInfo b)
    {
        if (a.offine_time > 0 && b.offine_time == 0)
        {
            return 1;
        }
        if (a.offine_time == 0 && b.offine_time > 0)
        {
            return -1;
        }
        if (a.position != b.position)
        {
            return a.position - b.position;
        }
        if (a.donate != b.donate)
        {
            return b.donate - a.donate;
        }
        if (a.level != b.level)
        {
            return b.level - a.level;
        }
        if (a.combat != b.combat)
        {
            return b.combat - a.combat;
        }
        return 0;
    }

    private void ShowMemberList()
    {
        foreach (MemberInfoItem item in items)
        {
            item.gameObject.SetActive(false);
        }

        List<MemberInfo> curMemberInfoList = ManagerTemplate<GuildManager>.instance.MemberInfoList;
        // Sorts the manager's own list in place, so other readers of MemberInfoList see this order
        // too.
        curMemberInfoList.Sort(CompareMemberInfo);

        for (int i = 0; i < 9; i++)
        {
            MemberInfoItem memberItem = null;
            if (items.Count <= i)
            {
                GameObject copies = Object.Instantiate(itemTemplate) as GameObject;
                memberItem = copies.GetComponent<MemberInfoItem>();
                NGUITools.AddChild(itemTemplate.transform.parent.gameObject, copies, false);
                items.Add(memberItem);
            }
            else
            {
                memberItem = items[i];
            }
            memberItem.gameObject.SetActive(true);
            // Pages are 1-based: page 3, row 4 shows entry (3 - 1) * 9 + 4 = 22. Rows past the end
            // are hidden.
            int dataIndex = (PageView.CurPage - 1) * 9 + i;
            if (dataIndex < curMemberInfoList.Count)
            {
                memberItem.SetData(curMemberInfoList[dataIndex], dataIndex, PageView.CurPage);
                memberItem.gameObject.SetActive(true);
            }
            else
            {
                memberItem.gameObject.SetActive(false);
            }
        }

        gridGroup.Reposition();

        // The applicant button is shown only to members allowed to edit applications.
        if (ManagerTemplate<GuildManager>.instance.CanEditAppliednew())
        {
            BtnApplyMember.gameObject.SetActive(true);
        }
        else
        {
            BtnApplyMember.gameObject.SetActive(false);
        }

    }

    public void ArrangeMemberPosition(MemberInfo info)
    {
        // The popup is activated before SetData, so on first use its Awake has wired the buttons
        // by the time the target is set.
        arrangeView.gameObject.SetActive(true);
        arrangeView.SetData(info);
    }
}
