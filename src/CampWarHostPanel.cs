using UnityEngine;
using PrireLin.Managers;
using NetProtocol;

/// <summary>
/// Hosts two tabs, the camp siege page and the guild territory page, and lights a reward hint on
/// each tab when its reward can be claimed.
/// </summary>
public class CampWarHostPanel : Panel
{
    public UIToggle BtnCampWar;
    public UIToggle BtnGuildWar;
    public CampWarHonorView honorView;
    public GuildWarView guildAreaView;
    public GameObject nShineCamp;
    public GameObject nShineGuild;
    // Use this for initialization
    void Start()
    {
        Pool.GetComponent<UIEventListener>(BtnCampWar).onClick = OnClickCampWar;
        Pool.GetComponent<UIEventListener>(BtnGuildWar).onClick = OnClickGuildWar;

        // Builds the camp siege page at once so the default tab has content before any click.
        OnClickCampWar(null);
    }

    // Listeners are added in OnEnable and removed in OnDisable, so a panel that is disabled and
    // enabled again keeps getting these refreshes; the hints are refreshed on each enable, since a
    // stage change while the panel was closed went unheard.
    void OnEnable()
    {
        EventManager.instance.AddEventListener(ManagerTemplate<CampWarManager>.instance, "UPDATE_CAMP_WAR_STATE", RefreshShineC);
        EventManager.instance.AddEventListener(EventManager.instance, "GET_GUILD_MANOR_STAGE_COMP", RefreshShineG);
        RefreshShineC(null);
        RefreshShineG(null);
    }

    void OnDisable()
    {
        EventManager.instance.RemoveEventListener(ManagerTemplate<CampWarManager>.instance, "UPDATE_CAMP_WAR_STATE", RefreshShineC);
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_GUILD_MANOR_STAGE_COMP", RefreshShineG);       
    }

    private void RefreshShineC(params object[] args)
    {
        // No stage yet or 0 hides and only 1 shows the hint; any other value leaves it as it was.
        if(ManagerTemplate<CampWarManager>.instance.stageResp == null || ManagerTemplate<CampWarManager>.instance.stageResp.can_reward == 0)
        {
            nShineCamp.SetActive(false);
        }
        else if(ManagerTemplate<CampWarManager>.instance.stageResp.can_reward == 1)
        {
            nShineCamp.SetActive(true);
        }
    }

    private void RefreshShineG(params object[] args)
    {
        if (ManagerTemplate<GuildManager>.instance.manorStageInfo == null || ManagerTemplate<GuildManager>.instance.manorStageInfo.can_reward == 0)
        {
            nShineGuild.SetActive(false);
        }
        else if (ManagerTemplate<GuildManager>.instance.manorStageInfo.can_reward == 1)
        {
            nShineGuild.SetActive(true);
        }
    }

    void OnClickGuildWar(GameObject go)
    {
        // The page prefab is loaded once, on the first time the toggle is on, and then given to
        // UIToggledObjects so the toggle shows and hides it from then on.
        if (BtnGuildWar.value && guildAreaView == null)
        {
            guildAreaView = Pool.Get("UI/Prefab/CampWar/PageGuild", transform).GetComponent<GuildWarView>();
            BtnGuildWar.GetComponent<UIToggledObjects>().activate.Add(guildAreaView.gameObject);
        }
    }

    void OnClickCampWar(GameObject go)
    {
        if (BtnCampWar.value && honorView == null)
        {
            honorView = Pool.Get("UI/Prefab/CampWar/PageRank", transform).GetComponent<CampWarHonorView>();
            BtnCampWar.GetComponent<UIToggledObjects>().activate.Add(honorView.gameObject);
        }
    }

    /// <summary>
    /// "1" opens the camp siege tab and "2" the guild territory tab; any other value changes
    /// nothing.
    /// </summary>
    public override void _FunPanel(string funType)
    {
        if(funType == "1")
        {
            BtnCampWar.value = true;
            OnClickCampWar(null);
        }
        else if(funType == "2")
        {
            BtnGuildWar.value = true;
            OnClickGuildWar(null);
        }
    }
}
