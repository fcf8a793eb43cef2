/*
 * Lists pending guild applicants eight to a page in a reusable grid, and lets members allowed to
 * arrange others switch the guild's open-check setting. On enable it rebuilds the applicant
 * snapshot and the page count, then syncs the toggle. Page changes from PageView redraw the
 * visible rows from that snapshot. Selection highlighting is tracked through one last-selected
 * row. The quit button only invokes the callback supplied by addCloseCallBack.
 */
using System.Collections.Generic;
using PrireLin.Display;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class ApplyMemberView : MonoBehaviour
{
    /// <summary>
    /// Fixed pool of row items created once by SetMemberList. Its Count is the page size used by
    /// both the page-count and row-index calculations.
    /// </summary>
    private List<ApplyManagerItem> MemberList;

    public PageGroupView PageView;
    public UIButton BtnQuit;

    public GameObject infoItemTemplate;

    public UIGrid ItemsGrid;
    public UIToggle nApplyToggle;

    /// <summary>
    /// Snapshot copied from the manager's applicant dictionary. ShowMemberList reads it, so rows
    /// reflect the state at the last SetMemberList call.
    /// </summary>
    private List<NetProtocol.InvoterInfo> ApplyMemberInfoList;
    private ApplyManagerItem lastSelectedItem;

    private System.Action QuitCallBack;

    private void OnEnable()
    {
        SetMemberList();
        if (ManagerTemplate<GuildManager>.instance.guildInfo != null)
        {
            if (ManagerTemplate<GuildManager>.instance.CanArrangeMember())
            {
                nApplyToggle.gameObject.SetActive(true);
                // The toggle is checked exactly when is_open_check is 0, matching OnClickToggle,
                // which sends 0 for checked and 1 for unchecked.
                if (ManagerTemplate<GuildManager>.instance.guildInfo.is_open_check == 0)
                {
                    nApplyToggle.value = true;
                }
                else
                {
                    nApplyToggle.value = false;
                }
            }
            else
            {
                nApplyToggle.gameObject.SetActive(false);
            }
        }
    }

    private void Awake()
    {
        PageView.AddChangeCallback(OnPageChange);

        Pool.GetComponent<UIEventListener>(BtnQuit).onClick = OnClickQuitGuild;

        EventDelegate.Add(nApplyToggle.onChange, OnClickToggle);
    }

    private void OnClickToggle()
    {
        if (ManagerTemplate<GuildManager>.instance.CanArrangeMember())
        {
            OpenCheckReq msg = new OpenCheckReq();
            if (nApplyToggle.value)
            {
                msg.status = 0;
            }else
            {
                msg.status = 1;
            }
            Facade.Instance.SendNotification(GuildCommand.NAME, msg, "GUILD_AUTO_APPLY");
        }
    }

    private void OnPageChange()
    {
        ShowMemberList();
    }

    #region Button Callback
    private void OnClickQuitGuild(GameObject go)
    {
        if (QuitCallBack != null)
            QuitCallBack();
    }
    #endregion

    public void SetMemberList()
    {
        if (MemberList == null)
        {
            MemberList = new List< ApplyManagerItem>();
            // Rows are built only on the first call, so later calls just refresh the data and the
            // page count.
            for (int i = 0; i < 8; i++)
            {
                ApplyManagerItem item = NGUITools.AddChild(ItemsGrid.gameObject, infoItemTemplate, true).GetComponent<ApplyManagerItem>();
                item.OnItemSelected = OnApplyItemSelected;
                MemberList.Add(item);
            }
            ItemsGrid.Reposition();
        }

        ApplyMemberInfoList = new List<InvoterInfo>(ManagerTemplate<GuildManager>.instance.appliedPlayerDict.Values);

        // Page count is the ceiling of applicants over rows: 17 applicants with 8 rows gives
        // 2.125, so 3 pages; zero applicants gives 0.
        float totalX = ApplyMemberInfoList.Count * 1.0f / MemberList.Count * 1.0f;
        int totalPage = (int)Mathf.Ceil(totalX);

        PageView.SetMaxPage(totalPage);

        EventManager.instance.DispatchEvent(EventManager.instance, "GUILD_MEMBER_SHINE");
    }

    /// <summary>
    /// Clicking the already selected row returns early and keeps it highlighted; passing null
    /// clears any highlight.
    /// </summary>
    private void OnApplyItemSelected(ApplyManagerItem curSelectedItem = null)
    {
        if (lastSelectedItem != null)
        {
            if (lastSelectedItem == curSelectedItem)
                return;
            lastSelectedItem.spSelect.gameObject.SetActive(false);
        }

        if (curSelectedItem != null)
        {
            curSelectedItem.spSelect.gameObject.SetActive(true);
        }

        lastSelectedItem = curSelectedItem;
    }

    private void ShowMemberList()
    {
        OnApplyItemSelected(null);

        List<InvoterInfo> curMemberInfoList = ApplyMemberInfoList;

        for (int i = 0; i < MemberList.Count; i++)
        {
            ApplyManagerItem memberItem = MemberList[i];
            // Pages are 1-based: on page 2, row 3 shows entry (2 - 1) * 8 + 3 = 11. Rows past the
            // end of the list are hidden.
            int dataIndex = (PageView.CurPage - 1) * MemberList.Count + i;
            if (dataIndex < curMemberInfoList.Count)
            {
                memberItem.SetData(curMemberInfoList[dataIndex]);
                memberItem.gameObject.SetActive(true);
            }
            else
            {
                memberItem.gameObject.SetActive(false);
            }
        }

        ItemsGrid.Reposition();
    }

    public void addCloseCallBack(System.Action callBack)
    {
        this.QuitCallBack = callBack;

    }
}
