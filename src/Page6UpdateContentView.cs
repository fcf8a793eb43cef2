/*
 * Lists the update notice entries from ActivityManager's table as stacked Page6UpdateContentItem
 * blocks in a scroll view. OnEnable re-reads the table and, when it exists, rebuilds the list by
 * reusing earlier items by index and cloning the template for new rows. Positions are computed
 * here rather than by nGrid, from the gap each item's SetInfo reports.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NetProtocol;
using Config;
using JaldeLio;
using JaldeLio.Table;
using Game.UI;
using JaldeLio.Manager;

/// <summary>
/// 3.6.9更新公告下面的父类界面
/// </summary>
public class Page6UpdateContentView : UIViewBase
{
    public GameObject nItem;//实例对象
    public UIGrid nGrid;//ugrid控件
    public UIScrollView nScroll;//scrollviewe控件
    private List<Page6UpdateContentItem> nItemList = new List<Page6UpdateContentItem>();//获取内容列表
    ActivityUpdatedLabelConfigTbl cfg;//对象集合表

    void OnEnable()
    {
        cfg = ManagerTemplate<ActivityManager>.instance._aulctpl;
        if (cfg != null)
        {
            SetInfo();
        }
    }
    // Use this for initialization
    void Start()
    {
        nItem.SetActive(false);

    }

    void SetInfo()
    {
        float gaptotal = 0;
        for (int i = 0; i < cfg.data.Count; i++)
        {
            GameObject go = null;
            Page6UpdateContentItem itm = null;//获取脚本
            if (i >= nItemList.Count)
            {
                Vector3 p = nItem.transform.localPosition;
                p.y -= i;
                go = (GameObject)Instantiate(nItem);
                itm = go.GetComponent<Page6UpdateContentItem>();
                go.transform.parent = nItem.transform.parent;
                go.transform.localScale = nItem.transform.localScale;
                go.transform.localPosition = nItem.transform.localPosition;
                nItemList.Add(itm);
            }
            else
            {
                go = nItemList[i].gameObject;
                itm = nItemList[i];
            }
            go.SetActive(true);
            // Item 0 keeps its position, and item i sits below item 0 by the sum of the gaps of
            // items 0 to i-1. Gaps of 270 and 150 put item 2 420 units lower.
            if (i != 0)
            {
                Vector3 p = nItemList[0].gameObject.transform.localPosition;
                p.y -= gaptotal;
                go.transform.localPosition = p;
            }
            float gap = 0;
            itm.SetInfo(cfg.data[i],out gap);
            // The gap is added after placement, so it offsets the next item, not this one.
            gaptotal += gap;
        }
        nScroll.ResetPosition();
    }
    
}
