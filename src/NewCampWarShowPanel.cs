/*
 * Shows a camp war status panel that switches between a status view and a guild damage ranking.
 * _Init starts a loop that refreshes the visible view once a second, and the title button switches
 * between them. The status view reads boss HP, stage countdown, stay time and holder from
 * CampWarManager. The ranking view redraws only when the manager flags a change, then fills up to
 * SHOW_LENGTH top rows plus a row for the player's own guild.
 */
using    NetProtocol;
using    PrireLin.Managers;
using System.Collections;
using UnityEngine;

public class NewCampWarShowPanel : Panel
{
    /// <summary>
    /// The number of top guilds shown in the ranking.
    /// </summary>
    const int SHOW_LENGTH = 3;

    public GameObject damageRank;
    public GameObject info;

    public UILabel title;
    public UIButton banner;
    public UIButton titleButton;

    public UILabel percent;
    public UIProgressBar hpBar;
    public UILabel remainTime;
    public UILabel belong;
    public UILabel stayTime;

    /// <summary>
    /// False shows the status view and true shows the damage ranking.
    /// </summary>
    bool isDamage;
    public PoolViewItem poolRank;
    public PoolViewItem poolSelf;


    public void UpdateInfo()
    {
        float barValue = 1;
        if (ManagerTemplate<CampWarManager>.instance.bossHpResp != null)
        {//万剑冢boss
            // Without boss HP data the bar stays full. With cur 333 and max 1000 the bar is 0.333
            // and the label shows 33%, since the percentage is truncated.
            barValue = ManagerTemplate<CampWarManager>.instance.bossHpResp.cur * 1f / ManagerTemplate<CampWarManager>.instance.bossHpResp.max;
        }

        hpBar.value = barValue;
        percent.text = ((int)(barValue * 100)).ToString() + "%";

        long time = ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
        if (ManagerTemplate<CampWarManager>.instance.stageResp != null)
        {
            time = ManagerTemplate<CampWarManager>.instance.stageResp.next_time;
        }
        remainTime.text = GuildHallPanel.GetTimeStr(time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec());

        CampBattleEnterInfoResp resp = ManagerTemplate<CampWarManager>.instance.nCEIR;
        int acc_time = 0, join_time = 0;
        if (resp != null)
        {
            acc_time = resp.acc_time;
            join_time = resp.join_time;
        }
        // Stay time is the time stored earlier plus the time since joining: acc_time 600 and
        // join_time 120 seconds ago give 720 seconds.
        stayTime.text = GuildHallPanel.GetTimeStr(acc_time + ManagerTemplate<TimeManager>.instance.CurServerTimeSec() - join_time);
        if (ManagerTemplate<CampWarManager>.instance.masterResp != null)
        {
            belong.text = ManagerTemplate<CampWarManager>.instance.masterResp.name;
        }
    }

    protected override void _Init()
    {
        UpdateTitle();

        Pool.GetComponent<UIEventListener>(titleButton).onClick = e =>
        {
            isDamage = !isDamage;
            UpdateTitle();
        };
        Pool.GetComponent<UIEventListener>(banner).onClick = e =>
        {
        };
        StartCoroutine(Loop());
    }

    void UpdateTitle()
    {
        string str;
        if (isDamage)
        {
            str = "伤害排名";
        }
        else
        {
            str = "攻城战";
        }
        title.text = str;
        info.SetActive(!isDamage);
        damageRank.SetActive(isDamage);
    }

    IEnumerator Loop()
    {
        while (true)
        {
            if (!isDamage)
            {
                UpdateInfo();
            }
            else
            {
                UpdateRank();
            }
            yield return new WaitForSeconds(1f);
        }
    }

    void UpdateRank()
    {
        // The rank is redrawn only when the manager has flagged a change and a rank response is
        // present. The flag is cleared before the redraw.
        if (!ManagerTemplate<CampWarManager>.instance.isRankChanged) return;

        if (ManagerTemplate<CampWarManager>.instance.guildRankResp == null) return;

        ManagerTemplate<CampWarManager>.instance.isRankChanged = false;

        var all = ManagerTemplate<CampWarManager>.instance.guildRankResp.guilds;
        var count = poolRank.ItemCount;


        bool reposition = false;

        var length = all.Length;
        if (length == 0)
        {
            poolRank.Init();
        }

        CampBattleGuildInfo selfInfo = null;

        CampBattleGuildInfo info;
        var guildId = PlayerManager.me.guild_id;

        var showLength = length < SHOW_LENGTH ? length : SHOW_LENGTH;
        GuildAreaItem item;

        // Existing pool items are reused by index and new ones are added only past the current
        // count. The loop stops early once the top rows are filled and the own guild has been
        // found.
        for (int i = 0; i < length; i++)
        {
            info = all[i];

            if (selfInfo == null && info.id == guildId)
            {
                selfInfo = info;
            }

            if (i < showLength)
            {
                if (i >= count)
                {
                    item = poolRank.Add<GuildAreaItem>();
                    reposition = true;
                }
                else
                {
                    item = poolRank.GetList<GuildAreaItem>()[i];
                }
                item.SetData(info,false);
            }
            else if (selfInfo != null)
            {
                break;
            }
        }

        if (reposition)
        {
            poolRank.Reposition();
        }

        var countEqual0 = poolSelf.ItemCount == 0;
        // The self pool is reinitialised when it is empty or when the ranking is empty.
        if (countEqual0 || length == 0)
        {
            poolSelf.Init();
        }

        if (selfInfo == null) return;

        if (countEqual0)
        {
            item = poolSelf.Add<GuildAreaItem>();
        }
        else
        {
            item = poolSelf.GetList<GuildAreaItem>()[0];
        }
        item.SetData(selfInfo,true);

        if (countEqual0)
        {
            poolSelf.Reposition();
        }

        // The response is dropped only after the own guild's row has been drawn. If the own guild
        // is not in the list, the early return above keeps it.
        ManagerTemplate<CampWarManager>.instance.guildRankResp = null;

    }
}
