/*
 * Shows auction listings six at a time in a fixed set of AuctionItem rows created once in Awake.
 * It runs in two modes. UpdateShelf shows a page already cut by AuctionManager and stores the
 * page, the page count and the two request arguments, so the page buttons can ask GotoAuction for
 * the neighbouring page. UpdateShelfSold keeps the whole list and slices it locally. The page
 * buttons choose the mode at click time from whether soldObj is active in the hierarchy, and both
 * modes end in the same fill, label and button-state steps.
 */
using UnityEngine;
using System.Collections.Generic;

public class AuctionShelf : MonoBehaviour
{
    //分页
    public UIButton btnNextPage;
    public UIButton btnLastPage;
    public UILabel txtPage;

    //prefab
    public GameObject auctionItemPrefab;
    public UIGrid grid;

    //物品列表
    private List<AuctionItem> auctionItemList = new List<AuctionItem>();
    //当前页
    private int currentPage = 1;
    //每页显示个数
    private int pageLength = 6;
    private List<NetProtocol.AuctionItemInfo> mauctionitemlist;
    //最大页
    private int maxpage;
    /// <summary>
    /// typeinfo and parminfo store the second and third GotoAuction arguments from the last
    /// UpdateShelf call; page requests reuse them.
    /// </summary>
    private int typeinfo;
    private int parminfo;
    public GameObject soldObj;
    void Awake()
    {
        // Built in Awake, which Unity runs before Start, so the rows exist before this object's
        // Start and any later fill.
        BuildAuctionItemlist();
    }

    // Use this for initialization
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnNextPage).onClick = OnClickbtnNextPage;
        Pool.GetComponent<UIEventListener>(btnLastPage).onClick = OnClickbtnLastPage;
    }

    /// <summary>
    /// 生成物品列表
    /// </summary>
    private void BuildAuctionItemlist()
    {
        // Without a prefab, no rows are created.
        if (auctionItemPrefab != null)
        {
            for (int i = 0; i < pageLength; i++)
            {
                GameObject auctionitem = NGUITools.AddChild(grid.gameObject, auctionItemPrefab);
                AuctionItem auctionitemscript = auctionitem.GetComponent<AuctionItem>();
                auctionItemList.Add(auctionitemscript);
            }
            // Reposition lays out the newly added children in the grid.
            grid.Reposition();
        }
    }

    void OnClickbtnLastPage(GameObject go)
    {
        if (currentPage > 1)
        {
            currentPage--;
            if (soldObj.activeInHierarchy)
            {
                ShowShelfPageSold(currentPage);
            }
            else
            {
                // In server mode, currentPage is changed before the reply arrives; UpdateShelf
                // then overwrites it with the page the caller reports.
                ManagerTemplate<AuctionManager>.instance.GotoAuction(currentPage, typeinfo, parminfo);
            }
        }
    }

    void OnClickbtnNextPage(GameObject go)
    {
        if (currentPage < maxpage)
        {
            currentPage++;
            if (soldObj.activeInHierarchy)
            {
                ShowShelfPageSold(currentPage);
            }
            else
            {
                ManagerTemplate<AuctionManager>.instance.GotoAuction(currentPage, typeinfo, parminfo);
            }
        }
    }

    public void UpdateShelf(List<NetProtocol.AuctionItemInfo> list, int type, int currentpageinfo, int maxpageinfo, int parm)
    {
        typeinfo = type;
        parminfo = parm;
        // The page and page count come from the caller rather than from the list length, since the
        // list holds only one page.
        currentPage = currentpageinfo;
        maxpage = maxpageinfo;
        ShowShelfPage(currentpageinfo, list);
    }

    public void UpdateShelfSold(List<NetProtocol.AuctionItemInfo> list)
    {
        mauctionitemlist = list;
        currentPage = 1;
        int itemcount = mauctionitemlist.Count;
        // Here maxpage is computed from the full sold list with a page size of 6.
        maxpage = SimpleCalculator.CalMaxPage(itemcount, pageLength);
        ShowShelfPageSold(1); //默认显示第一页
    }

    private void ShowShelfPageSold(int page)
    {
        // Page 3 starts at index 12 of the stored sold list; the count comes from
        // SimpleCalculator.WorkOutPageDataNum.
        List<NetProtocol.AuctionItemInfo> showlist = mauctionitemlist.GetRange((page - 1) * pageLength, SimpleCalculator.WorkOutPageDataNum(page, pageLength, mauctionitemlist.Count));
        if (showlist != null)
        {
            FillAuctionShelf(showlist);
        }
        txtPage.text = page.ToString() + "/" + maxpage.ToString();
        if(maxpage==0)
        {
            txtPage.text = string.Empty;
        }
        CheckButton();
    }

    private void ShowShelfPage(int page, List<NetProtocol.AuctionItemInfo> showlist)
    {
        if (showlist != null)
        {
            FillAuctionShelf(showlist);
        }
        txtPage.text = page.ToString() + "/" + maxpage.ToString();
        if (maxpage == 0)
        {
            txtPage.text = string.Empty;
        }
        CheckButton();
    }

    private void FillAuctionShelf(List<NetProtocol.AuctionItemInfo> showlist)
    {
        // All rows are hidden first, so rows left over from a longer page do not stay visible.
        // showlist must hold no more entries than there are rows (six when the prefab is set).
        foreach(var auctionitem in auctionItemList)
        {
            auctionitem.gameObject.SetActive(false);
        }
        for (int i = 0; i < showlist.Count; i++)
        {
            auctionItemList[i].gameObject.SetActive(true);
            auctionItemList[i].UpdateInfo(showlist[i]);    
                
        }
    }

    /// <summary>
    /// Next is enabled unless on the last page, and btnLastPage (back) unless on page 1; with one
    /// page or none, both are disabled.
    /// </summary>
    private void CheckButton()
    {
        if (maxpage <= 1)
        {
            btnNextPage.isEnabled = false;
            btnLastPage.isEnabled = false;
        }
        else
        {
            if (currentPage == 1)
            {
                btnNextPage.isEnabled = true;
                btnLastPage.isEnabled = false;
            }
            else if (currentPage == maxpage)
            {
                btnNextPage.isEnabled=false;
                btnLastPage.isEnabled = true;
            }
            else
            {
                btnNextPage.isEnabled = true;
                btnLastPage.isEnabled = true;
            }
        }
        
    }

}
