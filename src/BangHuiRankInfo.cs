/*
 * Shows the guild PK ranking popup: one row per ranking entry, cloned from the hidden nItem
 * template and reused, plus a line with the player's own guild rank.
 */
using UnityEngine;
using NetProtocol;
using System.Collections.Generic;

public class BangHuiRankInfo : MonoBehaviour
{
    public GameObject nItem;
    public UILabel txtmyRank;

    List<BangHuiRankInfoItem> nRankPlayerList = new List<BangHuiRankInfoItem>();

	void Start () 
    {
        nItem.SetActive(false);
    }

    /// <summary>
    /// A null argument leaves the popup as it was.
    /// </summary>
    public void SetInfo(GuildPkActivityInfo resp)
    {
        if (resp != null)
        {
            // All rows are hidden first, so rows left over from a longer earlier list do not stay
            // visible.
            foreach (BangHuiRankInfoItem item in nRankPlayerList)
            {
                item.gameObject.SetActive(false);
            }

            for (int i = 0; i < resp.rank.Length; i++)
            {
                GameObject go = null;
                BangHuiRankInfoItem item = null;
                if (i >= nRankPlayerList.Count)
                {
                    Vector3 pos = nItem.transform.localPosition;
                    // Rows sit 40 units apart, so row 5 is 200 below the template.
                    pos.y = pos.y - 40 * i;
                    go = (GameObject)GameObject.Instantiate(nItem);
                    item = go.GetComponent<BangHuiRankInfoItem>();
                    go.transform.parent = nItem.transform.parent;
                    go.transform.localScale = nItem.transform.localScale;
                    go.transform.localPosition = pos;
                    nRankPlayerList.Add(item);
                }
                else
                {
                    go = nRankPlayerList[i].gameObject;
                    item = nRankPlayerList[i];
                }
                {
                    go.SetActive(true);
                    item.SetInfo(resp.rank[i]);
                }
            }
            // A my_rank of 0 means the player's guild is not on the list.
            if (resp.my_rank==0)
            {
                txtmyRank.text = "我的帮会排名: 未上榜";
            }
            else
            {
                txtmyRank.text = "我的帮会排名: " + resp.my_rank + "名";
            }
        }
    }
}
