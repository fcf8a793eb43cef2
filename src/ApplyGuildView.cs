/*
 * Shows one page of guilds the player can apply to, and lets the player apply to one or open guild
 * creation. ApplyGuildView asks for a page with a GET_APPLYABLE_GUILD_LIST notification when it
 * opens and when the page changes. OnGetApplyList later copies the reply into GuildRankList and
 * redraws the fixed set of ApplyEnterGuildItem rows. Each row fills itself from a GuildInfo in
 * SetData and takes its applied or ready state from GuildManager. When clicked, a row sends
 * APPLY_ENTER_GUILD with that guild's id.
 */
using System.Collections.Generic;
using PrireLin.Managers;
using PrireLin.Utils;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using StructAttribute;
using UnityEngine;

public class ApplyEnterGuildItem : MonoBehaviour
{
    public UIButton btnApply;
    public UnityEngine.GameObject spriteRank;
    public UnityEngine.GameObject spriteApply;
    public UILabel txtGuildLeader;

    public UILabel txtName;

    public UILabel txtLV;

    public UILabel txtPlayerCount;

    public UILabel txtRank;

    /// <summary>
    /// Only SetData sets this, and OnClickApply reads its id, so SetData must run before the button
    /// can be clicked.
    /// </summary>
    private NetProtocol.GuildInfo info;

    // Use this for initialization
    void Start()
    {
        Pool.GetComponent<UIEventListener>(this.btnApply).onClick = OnClickApply;
    }

    void OnClickApply(UnityEngine.GameObject go)
    {
        // The success tip appears as soon as the request is sent, without waiting for any server
        // reply.
        TipsManager.ShowOTTip("guild_apply_suc");
        Facade.Instance.SendNotification(GuildCommand.NAME, info.id, GuildNotes.APPLY_ENTER_GUILD);
    }

    public void SetApplied()
    {
        btnApply.gameObject.SetActive(false);
        spriteApply.SetActive(true);
    }

    public void SetReadyApply()
    {
        btnApply.gameObject.SetActive(true);
        btnApply.enabled = true;
        spriteApply.SetActive(false);
    }

    public void SetRank(int rank)
    {
        txtRank.text = rank.ToString();
        // When no rank sprite is assigned, the label's visibility is left as it is.
        if (spriteRank != null)
        {
            // Ranks 1 to 3 show the sprite instead of the number; rank 4 and above show the
            // number.
            if (rank < 4)
            {
                spriteRank.SetActive(true);
                txtRank.gameObject.SetActive(false);
            }
            else
            {
                spriteRank.SetActive(false);
                txtRank.gameObject.SetActive(true);
            }
        }

    }

    internal void SetData(NetProtocol.GuildInfo guildInfo)
    {
        info = guildInfo;
        txtName.text = info.name;
        txtLV.text = info.level.ToString();
        txtPlayerCount.text = info.num_cur + "/" + info.num_max;
        // A positive getApplied result shows the applied marker; otherwise the button is shown and
        // re-enabled, which resets a row reused from an earlier page.
        if (ManagerTemplate<GuildManager>.instance.getApplied(info.id) > 0)
        {
            SetApplied();
        }
        else
        {
            SetReadyApply();
        }
        txtGuildLeader.text = info.master_name;
    }
}
public class ApplyGuildView : PrireLin.GUI.Panel
{
    public UIButton BtnCreate;

    public List<ApplyEnterGuildItem> ItemViewList;

    public PageGroupView PageView;

    public List<NetProtocol.GuildInfo> GuildRankList = new List<NetProtocol.GuildInfo>();

    private UnityEngine.GameObject createPanel;
    private Dictionary<long, UnityEngine.GameObject> applyDict;

    /// <summary>
    /// Starts at -1 so that the first page change always sends a request.
    /// </summary>
    int lastUpdatePage = -1;

    // Use this for initialization
    void Awake()
    {
        applyDict = new Dictionary<long, UnityEngine.GameObject>();
        Pool.GetComponent<UIEventListener>(this.BtnCreate).onClick = OnClickCreateGuild;

        PageView.AddChangeCallback(new EventDelegate.Callback(OnPageChange));
    }

    protected override void _Init()
    {
        // A page at or below zero is sent as page 1.
        Facade.Instance.SendNotification(GuildCommand.NAME, PageView.CurPage <= 0?1: PageView.CurPage, GuildNotes.GET_APPLYABLE_GUILD_LIST);
    }

    void OnPageChange()
    {
        if(PageView.CurPage != lastUpdatePage)
        {
            lastUpdatePage = PageView.CurPage;
            Facade.Instance.SendNotification(GuildCommand.NAME, PageView.CurPage, GuildNotes.GET_APPLYABLE_GUILD_LIST);
        }
    }

    public void UpdateRankList()
    {
        foreach (ApplyEnterGuildItem item in ItemViewList)
        {
            item.gameObject.SetActive(false);
        }

        for (int i = 0; i < ItemViewList.Count; i++)
        {
            ApplyEnterGuildItem item = ItemViewList[i];

            // This is the zero-based overall position: with 8 rows on page 2, row 0 gets 8 and is
            // shown as rank 9.
            int rank = (PageView.CurPage - 1) * ItemViewList.Count + i;
            if (i < GuildRankList.Count)
            {
                item.SetData(GuildRankList[i]);
                item.SetRank(rank + 1);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    void OnInviteResp(params object[] args)
    {
        NetProtocol.GuildInvoteResp resp = args[1] as NetProtocol.GuildInvoteResp;

        if (resp.result != 0)
        {
            return;
        }
        if (!applyDict.ContainsKey(resp.gid))
        {
            return;
        }

        applyDict[resp.gid].GetComponent<ApplyEnterGuildItem>().SetApplied();
    }

    void OnClickCreateGuild(UnityEngine.GameObject go)
    {
        // A new creation panel is opened only when none is held or the held one is inactive.
        if (createPanel == null || !createPanel.active)
        {

            createPanel = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/CreateGuildPanel");
        }
    }

    void OnDestroy()
    {
    }

    public void OnGetApplyList(NetProtocol.GuildListResp data)
    {
        // The list is replaced, not appended, so only the latest page's guilds are shown.
        GuildRankList.Clear();
        GuildRankList.AddRange(data.list);
        PageView.SetMaxPage(data.total_page);
        UpdateRankList();
    }
}
