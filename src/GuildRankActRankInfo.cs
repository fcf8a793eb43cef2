/*
 * Renders the guild ranking list from a response by hiding every pooled row, activating or
 * creating one row per ranked guild 40 units apart below the template, and writing the player's
 * own guild rank, with 0 shown as not ranked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Config;
using NetProtocol;

public class GuildRankActRankInfo : MonoBehaviour 
{
    public GameObject nItem;
    public UILabel txtmyRank;

    private List<GuildRankActRankInfoItem> nRankPlayerList = new List<GuildRankActRankInfoItem>();

    void Start()
    {
        nItem.SetActive(false);
    }

	public void SetInfo(TimeActivityGuildRankInfoResp resp)
    {
        // A null response leaves the previous list and label untouched.
        if (resp != null)
        {
			foreach(var item in nRankPlayerList)
			{
				item.gameObject.SetActive(false);
			}
			for(int i=0;i<resp.rank_guilds.Length;i++)
			{
				GameObject _g = null;
				GuildRankActRankInfoItem _view = null;
				if(i >= nRankPlayerList.Count)
				{
					Vector3 ss = nItem.transform.localPosition;
					ss.y = ss.y - 40 * i;
					_g = (GameObject)GameObject.Instantiate(nItem);
					_view = _g.GetComponent<GuildRankActRankInfoItem>();
					_g.transform.parent = nItem.transform.parent;
					_g.transform.localScale = nItem.transform.localScale;
					_g.transform.localPosition = ss;
					nRankPlayerList.Add(_view);
				}
				else
				{
					_g = nRankPlayerList[i].gameObject;
					_view = nRankPlayerList[i];
				}
				_g.SetActive(true);
				_view.SetInfo(resp.rank_guilds[i]);
			}
            if (resp.my_guild_rank == 0)
            {
                txtmyRank.text = "我的帮会排名: " + "未上榜";
            }
            else
            {
                txtmyRank.text = "我的帮会排名: " + resp.my_guild_rank + "名";
            }
        }
    }

}
