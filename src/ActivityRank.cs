/*
 * Shows an activity leaderboard one page at a time. RequestRankInfo sends the request.
 * UpdateRankView later stores the response, resets to page 1 and computes the page count.
 * ShowPageRank then slices up to ten entries for the current page and formats them with OTManager
 * templates. The previous and next buttons step currentPage within 1..maxpage, and both close
 * buttons only hide the GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;
using PrireLin.Managers;


public class ActivityRank : MonoBehaviour
{
    public UIButton btnCloseRank;
    public UIButton btnCloseRank2;
    public UIButton btnLastPage;
    public UIButton btnNextPage;
    public UILabel txtRankInfo;
    public UILabel txtPage;

    /// <summary>
    /// Page size shared by CalMaxPage, WorkOutPageDataNum and the GetRange offset.
    /// </summary>
    short pagelength = 10;
    int minpage = 1;
    private int currentPage=0;
    private int currentRankType;
    private RankPowerResp myRankData;
    private int maxpage;
    private ActiveGetRankDataResp curRankData;


    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnCloseRank).onClick = OnClickbtnCloseRank;
        Pool.GetComponent<UIEventListener>(btnCloseRank2).onClick = OnClickbtnCloseRank;
        Pool.GetComponent<UIEventListener>(btnLastPage).onClick = OnClickbtnLastPage;
        Pool.GetComponent<UIEventListener>(btnNextPage).onClick = OnClickbtnNextPage;
    }

    private void OnClickbtnCloseRank(GameObject go)
    {
        gameObject.SetActive(false);
    }

    private void OnClickbtnLastPage(GameObject go)
    {
        if (currentPage > 1)
        {
           currentPage--;
           ShowPageRank(currentPage);
        }

    }

    private void OnClickbtnNextPage(GameObject go)
    {
        // Before any data arrives currentPage and maxpage are both 0, so neither page button does
        // anything.
        if (currentPage < maxpage)
        {
           currentPage++;
           ShowPageRank(currentPage);
        }
    }


    public void RequestRankInfo(int ranktype)
    {
        ActiveGetRankDataReq nActiveGetRankDataReq = new ActiveGetRankDataReq();
        nActiveGetRankDataReq.type = ranktype;
        // Only sends the request through the PureMVC facade; nothing is shown until UpdateRankView
        // receives a response.
        Facade.Instance.SendNotification(ActivityCommand.NAME, nActiveGetRankDataReq, "ACTIVITY_REQ_RANK_DATA");
    }


    public void UpdateRankView(ActiveGetRankDataResp rankdata)
    {
        curRankData = rankdata;
        // Each new response restarts at page 1.
        currentPage = 1;
        int totalnum = curRankData.rank_list.Length;
        maxpage = CalMaxPage(totalnum, pagelength);
        ShowPageRank(1);
    }


    private int CalMaxPage(int total,int num)
    {
         // Example: 23 entries give ceil(2.3) = 3 pages; 0 entries give 0, and page 1 then shows
         // the empty-list text with "1/0".
         return Mathf.CeilToInt((float)total / num);
    }

    private void ShowPageRank(int page)
    {
        int pagenum = WorkOutPageDataNum(page);

        List<ActiveRankData> rankdatalist = new List<ActiveRankData>(curRankData.rank_list);
        // Page 3 of 23 entries becomes GetRange(20, 3).
        List<ActiveRankData> pagedatalist = rankdatalist.GetRange((page - 1) * pagelength, pagenum);

        FormatRankInfo(pagedatalist);

        txtPage.text = page.ToString() + "/" + maxpage.ToString();
    }

    private int WorkOutPageDataNum(int page)
    {
        int pagedatanum = pagelength;
        int totalnum = curRankData.rank_list.Length;
        // Only a partial last page is shortened: page 3 of 23 gives 23 % 10 = 3, while page 2 of
        // 20 keeps 10 because 20 is not greater than 20.
        if (page * pagelength > totalnum)
        {
            pagedatanum = totalnum % pagelength;
        }
        return pagedatanum;
    }

    /// <summary>
    /// Formats RankPowerResp entries using their power values and myRankData's type; with
    /// myRankData null the label is left untouched.
    /// </summary>
    void FormatRankInfo()
    {
        if (myRankData != null)
        {
            string str = string.Empty;
            foreach (RankPlayerPower item in myRankData.lists)
            {
                string ot = "ACTIVITY_RANK_VALUE_" + myRankData.type;
                string itemvalue = OTManager.instance.GetOT(ot, new string[] { item.power.ToString() });
                str += OTManager.instance.GetOT("ACTIVITY_RANK_INFO", new string[] { item.rank.ToString(), item.name, itemvalue }) + "\n";
            }

            if (str == string.Empty)
            {
                str = OTManager.instance.GetOT("ACTIVITY_RANK_VALUE_0");
            }

            txtRankInfo.text = str;
        }
    }


    void FormatRankInfo(List<ActiveRankData> rankdatalist)
    {

        string str = string.Empty;
        foreach (ActiveRankData item in rankdatalist)
        {
            // The value template key carries the rank type, so type 3 reads ACTIVITY_RANK_VALUE_3
            // filled with the entry's rank_value.
            string ot = "ACTIVITY_RANK_VALUE_"+ curRankData.type;
            string itemvalue = OTManager.instance.GetOT(ot, new string[] { item.rank_value.ToString() });
            str += OTManager.instance.GetOT("ACTIVITY_RANK_INFO", new string[] { item.rank.ToString(), item.playername, itemvalue }) + "\n";
        }

        // A page with no entries falls back to the ACTIVITY_RANK_VALUE_0 text.
        if (str == string.Empty)
        {
            str = OTManager.instance.GetOT("ACTIVITY_RANK_VALUE_0");
        }

        txtRankInfo.text = str;
    }


}
