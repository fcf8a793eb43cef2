/*
 * Draws the guild member list from GuildManager's MemberInfoList, once at Start and again on each
 * GET_MEMBER_LIST_COMP. Rows are kept in ItemViewList and reused: all are hidden, then one row per
 * member is refilled and shown. New rows come from the pool only when the list is longer than any
 * earlier one.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;

public class MemberInfoListGroup : MonoBehaviour
{
    //成员列表父节点
    public GameObject ListParent;
    //列表项集合
    private List<MemberInfoItem> ItemViewList = new List<MemberInfoItem>();
    
    void Start()
    {
        EventManager.instance.AddEventListener(EventManager.instance, "GET_MEMBER_LIST_COMP", OnGetMemberListUpdate);
        OnGetMemberListUpdate();
    }

    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_MEMBER_LIST_COMP", OnGetMemberListUpdate);
    }
        
    private void OnGetMemberListUpdate(params object[] args)
    {
        List<MemberInfo> memberInfoList = ManagerTemplate<GuildManager>.instance.MemberInfoList;
        foreach (var item in ItemViewList)
        {
            item.gameObject.SetActive(false);
        }
        for (int i = 0; i < memberInfoList.Count; i++)
        {
            MemberInfoItem itemBT = null;
            if (ItemViewList.Count > i)
            {
                itemBT = ItemViewList[i];
            }
            else
            {
                itemBT = Pool.Get("UI/Prefab/Guild/MemberItem", ListParent.transform).GetComponent<MemberInfoItem>();
                ItemViewList.Add(itemBT);
            }
            // Rows start at y 175 and step down 60, so row 0 is at 175 and row 3 at -5; x is fixed
            // at 87.
            itemBT.transform.localPosition = new Vector3(87f, 175 - 60 * i, itemBT.transform.localPosition.z);
            itemBT.SetData(memberInfoList[i], i, 1);
            itemBT.gameObject.SetActive(true);
        }
    }
}
