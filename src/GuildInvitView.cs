/*
 * Pages the guild's applicant list across a fixed set of ApplyManagerItem rows. Whenever
 * GuildManager raises the applied-list event, OnGetMemberList snapshots the applicant dictionary,
 * recomputes the page count and redraws. The previous and next buttons move a one-based page index
 * within 1..MaxPage.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using PrireLin;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;

public class GuildInvitView : MonoBehaviour
{
    public UIButton BtnNext;
    public UIButton BtnPre;

    public UILabel TxtPage;
    int PageIndex = 1;
    int MaxPage = 0;

    public List<ApplyManagerItem> ItemViewList;

    private List<InvoterInfo> _MemberInfoList;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(BtnNext).onClick = OnClickNext;
        Pool.GetComponent<UIEventListener>(BtnPre).onClick = OnClickPre;

        // The listener is removed in OnDestroy. The direct call draws whatever the manager already
        // holds.
        EventManager.instance.AddEventListener(EventManager.instance, "GET_APPLIED_PLAYER_LIST_COMP", OnGetMemberList);
        OnGetMemberList();
    }

    void OnEnabled()
    {
        OnGetMemberList();
    }

    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_APPLIED_PLAYER_LIST_COMP", OnGetMemberList);
    }

    void OnClickPre(GameObject go)
    {
        if (PageIndex == 1) return;
        PageIndex--;
        TxtPage.text = PageIndex + "/" + MaxPage;
        UpdateMemberList();
    }

    void OnClickNext(GameObject go)
    {
        if (PageIndex >= MaxPage) return;
        PageIndex++;
        TxtPage.text = PageIndex + "/" + MaxPage;
        UpdateMemberList();
    }

    void UpdateMemberList()
    {
        if (_MemberInfoList == null) return;
        foreach (ApplyManagerItem item in ItemViewList)
        {
            item.gameObject.SetActive(false);
        }
        for (int i = 0; i < ItemViewList.Count; i++)
        {
            ApplyManagerItem item = ItemViewList[i];
            // Page 3 with 3 rows starts at entry 6. Rows past the end of the list stay hidden.
            int index = (PageIndex - 1) * ItemViewList.Count + i;
            if (index < _MemberInfoList.Count)
            {
                item.SetData(_MemberInfoList[index]);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    void OnGetMemberList(params object[] args)
    {
        _MemberInfoList = new List<InvoterInfo>(GuildManager.instance.appliedPlayerDict.Values);
        // The page count rounds up, e.g. 7 applicants on 3 rows gives 3 pages. An empty list gives
        // 0, which shows "1/0" and blocks Next.
        MaxPage = (int)Mathf.Ceil(_MemberInfoList.Count / (float)ItemViewList.Count);
        TxtPage.text = PageIndex + "/" + MaxPage;
        UpdateMemberList();
    }

}
