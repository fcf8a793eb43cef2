/*
 * Pages the guild member list into the fixed rows in ItemViewList. At Start and on each
 * GET_MEMBER_LIST_COMP it copies GuildManager's list, sorts it, recomputes MaxPage and redraws the
 * current page. Next and Pre move PageIndex within 1 to MaxPage and redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;

public class NoticeMemberList : MonoBehaviour
{

    //列表项 item集合
public List<NoticeMemberInfoItem> ItemViewList;
public UIButton BtnNext;
public UIButton BtnPre;
public UILabel TxtPage;
private int MaxPage;//最大页数
/// <summary>
/// Counts from 1; page p starts at member (p-1) times the row count.
/// </summary>
private int PageIndex = 1;//当前页数
private List<MemberInfo> MemberInfoList;

    // Use this for initialization
    void Start()
    {
        Pool.GetComponent<UIEventListener>(this.BtnNext).onClick = new UIEventListener.VoidDelegate(this.OnClickNext);
        Pool.GetComponent<UIEventListener>(this.BtnPre).onClick = new UIEventListener.VoidDelegate(this.OnClickPre);
        EventManager.instance.AddEventListener(EventManager.instance, "GET_MEMBER_LIST_COMP", OnGetMemberList);
        OnGetMemberList();
    }

    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_MEMBER_LIST_COMP", OnGetMemberList);
    }

    private void OnEnabled()
    {
        OnGetMemberList();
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
        if (PageIndex >= MaxPage)
            return;
        PageIndex++;
        TxtPage.text = PageIndex + "/" + MaxPage;
        UpdateMemberList();
    }

    void UpdateMemberList()
    {
        foreach (var item2 in ItemViewList)
        {
            item2.gameObject.SetActive(false);
        }
        for (int i = 0; i < ItemViewList.Count; i++)
        {
            NoticeMemberInfoItem itemView = ItemViewList[i];
            // With 8 rows, row 3 of page 2 shows member 11; rows past the end of the list stay
            // hidden.
            int memberIndex = (PageIndex - 1) * ItemViewList.Count + i;
            if (memberIndex < MemberInfoList.Count)
            {
                itemView.SetData(MemberInfoList[memberIndex]);
                itemView.gameObject.SetActive(true);
            }
            else
            {
                itemView.gameObject.SetActive(false);
            }
        }
    }

    void OnGetMemberList(params object[] args)
    {		
        List<MemberInfo> list = ManagerTemplate<GuildManager>.instance.MemberInfoList;
        // Sorting a copy leaves the order of GuildManager's own list untouched.
        MemberInfoList = new List<MemberInfo>(list);
        MemberInfoList.Sort(delegate(MemberInfo sp1, MemberInfo sp2)
        {
            // Status outweighs everything else, then donate plus level, and the order is
            // descending: a status-1 member with 50 donate comes before a status-0 member with
            // 9000.
            long count1 = sp1.status * 100000000000 + sp1.donate + sp1.level;
            long count2 = sp2.status * 100000000000 + sp2.donate + sp2.level;
            if (count1 > count2)
            {
                return -1;
            }
            else if (count1 < count2)
            {
                return 1;
            }
            return 0;
        });
        // Ceiling of members over rows: 17 members on 8 rows gives 3 pages, and an empty list
        // gives 0.
        MaxPage = (int)Mathf.Ceil((MemberInfoList.Count * 1.0f / ItemViewList.Count * 1.0f));
        TxtPage.text = PageIndex + "/" + MaxPage;
        UpdateMemberList();
    }
}
