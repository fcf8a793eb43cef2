/*
 * Shows the guild dungeon outcome and a live ranking from data cached on GuildManager. UpDatePlane
 * builds the result screen: a texture chosen by mGDRR.result, the local player's total reward, the
 * top three reward rows, and a 30-second countdown that closes the panel. UpdateRank redraws the
 * top three ranking rows and the local player's own row. It runs only when the manager's changed
 * flag is set and a rank response is present, and it reuses pooled rows where it can.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Config;
using NetProtocol;
using PrireLin.Net;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GuildPaiHangPanel : Panel
{

    /// <summary>
    /// Caps both the result rows and the ranking rows at three.
    /// </summary>
    private const int SHOW_LENGTH = 3;

    public GameObject resultPanel;

    public GameObject rankPanel;

    public UITexture nWinTex;

    public UILabel nMyName;

    public UILabel nReward;

    public UILabel nBtDec;

    public PoolViewItem poolResult;

    public PoolViewItem poolRank;

    public PoolViewItem poolSelf;

    protected override void _Init()
    {
        resultPanel.SetActive(false);
        rankPanel.SetActive(false);
        nMyName.text = PlayerManager.me.nick_name;
    }

    public void UpDatePlane()
    {
        string path = "UI/Texture/Login/BH_BT_18";
        // A result of 0 selects the alternate texture. Any other value keeps the default.
        if (ManagerTemplate<GuildManager>.instance.mGDRR.result == 0)
        {
            path = "UI/Texture/Login/BH_BT_17";
        }

        Texture tex = Resources.Load(path) as Texture;
        nWinTex.mainTexture = tex;
        GuildDungeonPlayerReward gdpr = ManagerTemplate<GuildManager>.instance.GetMyReward();
        // A missing reward record for the local player shows a reward of 0.
        if (gdpr == null)
        {
            nReward.text = "0";
        }
        else
        {
            nReward.text = (gdpr.join_reward + gdpr.rank_reward + gdpr.crowd_reward).ToString();
        }

        poolResult.Init();
        int len = ManagerTemplate<GuildManager>.instance.mGDRR.player_reward.Length;
        int rLength = len < SHOW_LENGTH ? len : SHOW_LENGTH;

        GuildPaiHangBt gpbt;
        for (int i = 0; i < rLength; ++i)
        {
            gpbt = poolResult.Add<GuildPaiHangBt>();
            gpbt.setInfo(ManagerTemplate<GuildManager>.instance.mGDRR.player_reward[i]);
        }

        poolResult.Reposition();

        resultPanel.SetActive(true);

        StartCoroutine(PlayFun());
    }

    public void ClosePanel()
    {
        resultPanel.SetActive(false);
    }

    public void QuitDungeon()
    {
        Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_BOSSHOME_LEAVE");
    }

    IEnumerator PlayFun()
    {
        // Counts 30 down to 1, one step per second, then shows the plain label and hides the
        // result panel. The panel therefore closes 30 seconds after it opens.
        int tempStr = 30;
        while (true)
        {
            if (tempStr <= 0)
            {
                nBtDec.text = "关闭";
                ClosePanel();
                break;
            }
            nBtDec.text = "关闭(" + (tempStr--) + ")";
            yield return new WaitForSeconds(1);
        }
    }

    internal void UpdateRank()
    {
        if (!ManagerTemplate<GuildManager>.instance.isGuildDungeonRankChanged)
        {
            return;
        }

        if (ManagerTemplate<GuildManager>.instance.mGuildDungeonRankResp == null)
        {
            return;
        }
        // Clears the flag before reading, so the same response is drawn once.
        ManagerTemplate<GuildManager>.instance.isGuildDungeonRankChanged = false;
        GuildDungeonRankRankPlayer[] rankPlayers = ManagerTemplate<GuildManager>.instance.mGuildDungeonRankResp.rank_players;
        int len = rankPlayers.Length;
        GuildDungeonRankRankPlayer myRankInfo = null;
        GuildDungeonRankRankPlayer rankInfo;
        long myId = PlayerManager.me.id;
        int rLength = len < SHOW_LENGTH ? len : SHOW_LENGTH;
        GuildDungeonItem gdi;
        int count = poolRank.ItemCount;
        bool dirty = false;

        // Scans the whole list for the local player's entry, but stops once the top rows are
        // filled and that entry is found.
        for (int i = 0; i < len; ++i)
        {
            rankInfo = rankPlayers[i];

            if (myRankInfo == null)
            {
                if (rankInfo.player_id == myId)
                {
                    myRankInfo = rankInfo;
                }
            }

            if (i < rLength)
            {

                // Reuses rows already in the pool by index and adds only the missing ones. Only
                // additions mark the layout dirty for Reposition.
                if (i >= count)
                {
                    gdi = poolRank.Add<GuildDungeonItem>();
                    dirty = true;
                }
                else
                {
                    gdi = poolRank.GetList<GuildDungeonItem>()[i];
                }
                gdi.SetData(rankInfo);
            }else if (myRankInfo != null )
            {
                break;
            }
        }

        if(dirty)
        {
            poolRank.Reposition();
        }

        // An empty own-row pool is reset and built once.
        bool noRank = poolSelf.ItemCount == 0;

        if(noRank)
        {
            poolSelf.Init();
        }

        // When the local player is not ranked, the own row is left as it is and the response stays
        // cached.
        if(myRankInfo == null)
        {
            return;
        }

        if(noRank)
        {
            gdi = poolSelf.Add<GuildDungeonItem>();
        }else
        {
            gdi = poolSelf.GetList<GuildDungeonItem>()[0];
        }
        gdi.SetData(myRankInfo, true);

        if(noRank)
        {
            poolSelf.Reposition();
        }
        // Drops the cached response after the own row is drawn.
        ManagerTemplate<GuildManager>.instance.mGuildDungeonRankResp = null;
    }
}
