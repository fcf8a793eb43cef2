/*
 * Hosts the guild window's tabs. Each toggle's onChange, wired in Awake, instantiates its page
 * under ViewCon through Pool on first selection and afterwards only shows or hides that page.
 * _FunPanel turns an incoming function code into a tab choice by setting a toggle's value, which
 * runs the matching onChange handler. It then refreshes the boss, nugget and recruit shine state
 * on GuildManager.
 */
using UnityEngine;
using PrireLin.Managers;

public class GuildView : Panel
{
    public UIToggle BtnGuildInfo;
    public UIToggle BtnShop;
    public UIToggle BtnDonate;
    public UIToggle BtnBoss;
    public UIToggle BtnBattlefield;
    public GameObject ViewCon;
    public RedHintView DonateRedHintView;
    public RedHintView ApplyRedHintView;


    /// <summary>
    /// Page instances are kept in these fields after first creation, so later selections reuse
    /// them.
    /// </summary>
    [HideInInspector]
    public GameObject GuildInfoView;
    [HideInInspector]
    public GameObject GuildShopView;

    [HideInInspector]
    public GameObject GuildDonateView;

    [HideInInspector]
    public GameObject BossView;
    [HideInInspector]
    public GameObject NuggetsView;


    public UISprite nShineMember;

    void Awake()
    {
        EventDelegate.Add(BtnGuildInfo.onChange, OnClickGuildinfoToggle);
        EventDelegate.Add(BtnShop.onChange, OnClickGuildShopToggle);
        EventDelegate.Add(BtnDonate.onChange, OnClickDonateToggle);
        EventDelegate.Add(BtnBoss.onChange, OnClickBossToggle);
        EventDelegate.Add(BtnBattlefield.onChange, OnClickBattlefieldToggle);

    }

    void Start()
    {
        // Binds the boss, nuggets and info keys to their tab buttons' hints. UpdateAllShine then
        // recomputes those states.
        RedPointManager.instance.bindView("GUILD_GUILDBOSS", BtnBoss.GetComponent<UIButton>().hint);
		RedPointManager.instance.bindView("GUILD_NUGGEST", BtnBattlefield.GetComponent<UIButton>().hint);
        RedPointManager.instance.bindView("GUILD_INFO", BtnGuildInfo.GetComponent<UIButton>().hint);
        UpdateAllShine();
    }

    void UpdateAllShine()
    {
        GuildManager.instance.UpdateShineFor_GuildBOSS();
        GuildManager.instance.UpdateShineFor_Nugget();
        GuildManager.instance.updateShineMemberRecruit();
    }

    void OnClickBossToggle()
    {
        if (BtnBoss.value)
        {
            // The first selection loads the boss page. A deselection before then has nothing to
            // hide.
            if (BossView == null)
            {
                BossView = Pool.Get("UI/Prefab/Guild/Page/Boss/GuildBossView", ViewCon.transform);
            }
            else
            {
                BossView.gameObject.SetActive(true);
            }
        }
        else
        {
            if (BossView != null)
            {
                BossView.gameObject.SetActive(false);
            }
        }
    }

    void OnClickDonateToggle()
    {
        if(BtnDonate.value)
        {
            if(GuildDonateView == null)
            {
                GuildDonateView = Pool.Get("UI/Prefab/Guild/Page/Donate/DonatePanel", ViewCon.transform);
            }
            else
            {
                GuildDonateView.gameObject.SetActive(true);
            }
        }
        else
        {
            if(GuildDonateView != null)
            {
                GuildDonateView.gameObject.SetActive(false);
            }
        }
    }
    void OnClickBattlefieldToggle()
    {
        if (BtnBattlefield.value)
        {
            if(NuggetsView == null)
            {
                NuggetsView = Pool.Get("UI/Prefab/Guild/Nuggets", ViewCon.transform);
            }else
            {
                NuggetsView.gameObject.SetActive(true);
            }
            // Unlike the other tabs, this page is re-initialised with the level from mGDGSR on
            // every selection, not only on creation.
            NuggetsView.GetComponent<NuggetsPanel>().init(GuildManager.instance.mGDGSR.lv);
        }
        else
        {
            if (NuggetsView != null)
            {
                NuggetsView.gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        // Enabling the window broadcasts a member shine event for listeners to refresh.
        EventManager.instance.DispatchEvent(EventManager.instance, "GUILD_MEMBER_SHINE");
        RedHall();
    }

    public void RedHall()
    {
    }

    public void RedHallPanel()
    {
    }

    /// <summary>
    /// 帮会成员红点成员
    /// </summary>
    public void RedMember(int go = 0)
    {
        // Only a value of 1 shows the member indicator. Any other value, including the default 0,
        // hides it.
        if (go == 1)
        {
            nShineMember.gameObject.SetActive(true);
        }
        else
        {
            nShineMember.gameObject.SetActive(false);
        }            
    }


    void OnClickGuildShopToggle()
    {
        if (BtnShop.value)
        {
            if (GuildShopView == null)
            {
                // The shop page follows the same pattern as the other tabs: create once, then show
                // or hide.
                GuildShopView = Pool.Get("UI/Prefab/Guild/Page/Shop/GuildShopPanel", ViewCon.transform);
            }
            else
            {
                GuildShopView.gameObject.SetActive(true);
            }
        }
        else
        {
            if (GuildShopView != null)
            {
                GuildShopView.gameObject.SetActive(false);
            }
        }
    }
    void OnClickGuildinfoToggle()
    {
        if (BtnGuildInfo.value)
        {
            if (GuildInfoView == null)
            {
                GuildInfoView = Pool.Get("UI/Prefab/Guild/Page/Info/GuildInfo", ViewCon.transform);
            }
            else
            {
                GuildInfoView.gameObject.SetActive(true);
            }
        }
        else
        {
            if(GuildInfoView != null)
            {
                GuildInfoView.gameObject.SetActive(false);
            }
        }
    }

    public override void _FunPanel(string funType)
    {
        // Codes 1 and 2 and any unknown code open the info tab. Code 3 opens donate, 4 opens boss,
        // and both 5 and 7 open the battlefield tab.
        if(funType == "1" || funType == "2")
        {
            BtnGuildInfo.value = true;
        }else if(funType == "3")
        {
            BtnDonate.value = true;
        }
        else if (funType == "7")          
       {
            BtnBattlefield.value = true;
       }
        else if(funType == "4") 
        {
            BtnBoss.value = true; //帮会boss
        }
        else if (funType == "5")
        {
            BtnBattlefield.value = true;
        }
        else
        {
            BtnGuildInfo.value = true;
        }
        // Shine is refreshed after the tab choice, whichever branch ran.
        UpdateAllShine();
    }
}
