/*
 * Shows a paged list of guild rankings and the player's own guild's place in it. Start hooks the
 * previous and next buttons, reads the rank list once from the guild manager and works out the
 * page count. It then fills the "my rank" label and draws the first page. Each page reuses the
 * fixed set of item views in ItemViewList, so the page size is ItemViewList.Count. The paging
 * handlers only move PageIndex, update the page label and redraw.
 */
using PrireLin.Extensions;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildRankView : MonoBehaviour
{
    public UIButton BtnNext;
    public UIButton BtnPre;
    public UILabel txtPage;
    public UILabel txtMyRankInfo;
    public List<RankInfoItem> ItemViewList;
    private List<NetProtocol.GuildRankInfo> GuildRankList;
    private Int32 PageIndex = 1;
    private float MaxPage;

	void Start () 
    {
        Pool.GetComponent<UIEventListener>(BtnNext.gameObject).onClick = OnClickNext;
        Pool.GetComponent<UIEventListener>(BtnPre.gameObject).onClick = OnClickPre;
        GuildRankList = ManagerTemplate<GuildManager>.instance.getGuildRankList();
        // Page count is the rounded-up quotient, e.g. 23 guilds over 10 item views gives ceil(2.3)
        // = 3. An empty rank list gives 0, so the label reads "1/0".
        MaxPage = Mathf.Ceil(GuildRankList.Count * 1.0f / ItemViewList.Count * 1.0f);
        txtPage.text = PageIndex + "/" + MaxPage;
        this.SetMyRankInfo();
        this.UpdateRankList();
	}
    private void SetMyRankInfo()
    {
        // The rank shown is the guild's position in the list plus one, not the rank field of the
        // entry; if the player's guild id is absent, the out-of-rank text is used.
        for (Int32 i = 0; i < GuildRankList.Count; i++)
        {
            NetProtocol.GuildRankInfo _tempGuildRankInfo = GuildRankList[i];
            if (_tempGuildRankInfo.id == ManagerTemplate<GuildManager>.instance.guildInfo.id)
            {
				txtMyRankInfo.text = PrireLin.Managers.OTManager.Get("guild_my_cur_rank", new string[]{"[00ff00]" + (i + 1).ToString() + "[-]"});
                return;
            }
        }
        txtMyRankInfo.text = PrireLin.Managers.OTManager.Get("guild_out_rank", new string[0]);
    }
    private void OnClickPre(GameObject go)
    { 
        if (PageIndex == 1)
        { 
            return; 
        }
        PageIndex--;
        txtPage.text = PageIndex + "/" + MaxPage;
        this.UpdateRankList();
    }
    private void OnClickNext(GameObject go)
    { 
        // MaxPage is a float, so the comparison is against the rounded-up count; with 0 pages the
        // click is ignored.
        if (PageIndex >= MaxPage)
        { 
            return; 
        }
        PageIndex++;
        txtPage.text = PageIndex + "/" + MaxPage;
        this.UpdateRankList();
    }
    private void UpdateRankList()
    {
        foreach (RankInfoItem item in ItemViewList)
        {
            item.gameObject.SetActive(false);
        }
        for (Int32 i = 0; i < ItemViewList.Count; i++)
        {
            RankInfoItem itemview = this.ItemViewList[i];
            // Global list index for this view, e.g. page 2, 10 views, i = 3 gives 10 + 3 = 13;
            // views past the list end stay hidden.
            Int32 index = (PageIndex - 1) * ItemViewList.Count + i;
            if (index < GuildRankList.Count)
            {
                itemview.SetData(this.GuildRankList[index]);
                itemview.gameObject.SetActive(true);
            }
            else
            {
                itemview.gameObject.SetActive(false);
            }
        }
    }
}
