/*
 * Fills the ranking list view. All pooled rows are hidden first, then one row per RankInfo is
 * reused or cloned from the template, 40 units lower for each index, and filled. The player's own
 * rank is written below the list. A null array leaves the title, rows and own-rank text unchanged.
 */
using System.Collections.Generic;
using NetProtocol;
using UnityEngine;

public class OpenServiceRank : UIViewBase {

    public GameObject nItem;
    public UILabel txtmyRank;
    public UILabel bglabel;
    private List<OpenServiceRankItem> nRankPlayerList = new List<OpenServiceRankItem>();


	void Start () {
        nItem.SetActive(false);
	}

    public void SetInfo(RankInfo[] rankinfo, string rankname, short myrank,bool isGuild = false)
    {
        if (rankinfo != null)
        {

            bglabel.text = rankname;
            foreach (OpenServiceRankItem p in nRankPlayerList)
            {
                p.gameObject.SetActive(false);
            }

            for (int i = 0; i < rankinfo.Length; i++)
            {
                GameObject itemObject = null;
                OpenServiceRankItem item = null;
                if (i >= nRankPlayerList.Count)
                {
                    Vector3 localV = nItem.transform.localPosition;
                    localV.y = localV.y - (40 * i);

                    itemObject = GameObject.Instantiate(nItem) as GameObject;
                    item = itemObject.GetComponent<OpenServiceRankItem>();
                    itemObject.transform.parent = nItem.transform.parent;
                    itemObject.transform.localScale = nItem.transform.localScale;
                    itemObject.transform.localPosition = localV;
                    nRankPlayerList.Add(item);
                }
                else
                {
                    itemObject = nRankPlayerList[i].gameObject;
                    item = nRankPlayerList[i];
                }
                itemObject.SetActive(true);
                // isGuild goes to every row, which then shows guild names and opens guild panels
                // on click.
                item.SetInfo(rankinfo[i], isGuild);
            }
            // A rank of 0 means the player is not on the list.
            if (myrank == 0)
            {
                txtmyRank.text = "我的排名: 未上榜";
            }
            else
            {
                txtmyRank.text = "我的排名: "+myrank+"名";
            }
        }
    }
}
