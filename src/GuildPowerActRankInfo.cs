/*
 * Renders the guild power ranking list from a response: every pooled row is hidden, then one row
 * is activated per ranked guild, creating rows from the template as needed, and the player's own
 * guild rank is written below.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Config;
using NetProtocol;

public class GuildPowerActRankInfo : MonoBehaviour 
{
    public GameObject nItem;
    public UILabel txtmyRank;

    private List<GuildPowerActRankInfoItem> nRankPlayerList = new List<GuildPowerActRankInfoItem>();

    void Start()
    {
        nItem.SetActive(false);
    }

    /// <summary>
    /// 设置排行榜
    /// </summary>
    /// <param name="resp">荣耀战力排行表信息</param>
    public void SetInfo(TimeActivityGuildPowerRankInfoResp resp)
    {
        // A null response leaves the list and label as they were.
        if(resp != null)
        {
			foreach(var item in nRankPlayerList)
			{
				item.gameObject.SetActive(false);
			}
			for(int i=0;i<resp.rank_guilds.Length;i++)
			{
				GameObject _g = null;
				GuildPowerActRankInfoItem _view = null;
				if(i >= nRankPlayerList.Count)
				{
					Vector3 ss = nItem.transform.localPosition;
					// Rows sit 40 units apart below the template; row 2 is placed 80 units lower.
					ss.y = ss.y - 40 * i;
					_g = (GameObject)GameObject.Instantiate(nItem);
					_view = _g.GetComponent<GuildPowerActRankInfoItem>();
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
            // A rank of 0 is shown as not ranked.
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
