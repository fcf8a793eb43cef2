/*
 * Fills a scroll list with one Page3DailyActivityItem per row of ActivityManager's welfare config
 * table. Each OnEnable re-reads the table and calls SetInfo, which reuses cells built earlier by
 * index and clones the template for any extra rows. The grid handles layout, and the scroll view
 * is reset to its start.
 */
using UnityEngine;
using JaldeLio;
using PrireLin.Managers;
using NetProtocol;
using Config;
using Game.UI;
using JaldeLio.Manager;
using System.Collections.Generic;
using JaldeLio.Table;

public class Page3DailyActivityView : UIViewBase
{
    public GameObject nItem;
    public UIScrollView nScroll;
    public UIGrid nGrid;
    private List<Page3DailyActivityItem> nItemList = new List<Page3DailyActivityItem>();
    ActivityWelfareConfigTbl cfg;
    // Use this for initialization
    void Start()
    {
        nItem.SetActive(false);
    }
    void OnEnable()
    {
        cfg = ManagerTemplate<ActivityManager>.instance._awctpl;
        SetInfo();

    }
    void SetInfo()
    {
        // With no table loaded, nothing is built or refreshed.
        if (cfg != null)
        {
            for (var i = 0; i < cfg.data.Count; i++)
            {
                GameObject go = null;
                Page3DailyActivityItem itm = null;

                if (i >= nItemList.Count)
                {
                    Vector3 p = nItem.transform.localPosition;
                    p.x += i;
                    go = (GameObject)Instantiate(nItem);
                    itm = go.GetComponent<Page3DailyActivityItem>();
                    go.transform.parent = nItem.transform.parent;
                    go.transform.localScale = nItem.transform.localScale;
                    // Clones start at the template's spot; nGrid.Reposition below places them.
                    go.transform.localPosition = nItem.transform.localPosition;
                    nItemList.Add(itm);
                }
                else
                {
                    go = nItemList[i].gameObject;
                    itm = nItemList[i];
                }
                go.SetActive(true);
                itm.SetInfo(cfg.data[i]);

            }
            nGrid.Reposition();
            nScroll.ResetPosition();
        }

    }
}
