/*
 * Guild upgrade and donation view. Two global event listeners live from Awake to OnDestroy.
 * OnEnable asks GuildCommand for upgrade info. Start, and each guild-info-complete event, refresh
 * the level, build value and attribute labels from GuildManager. A donation-complete event updates
 * my contribution label when the result is 0. The buttons send contribution tiers 1–3 and the
 * upgrade request as notifications.
 */
using PrireLin.Extensions;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UpgradeGuildView : MonoBehaviour
{
    private enum PropertyType
    {
        None = 0,
        /// <summary>
        /// 血量
        /// </summary>
        hp_lim,
        /// <summary>
        /// 魔量
        /// </summary>
        mp_lim,
        /// <summary>
        /// 物攻下限
        /// </summary>
        min_attack,
        /// <summary>
        /// 物攻上限
        /// </summary>
        max_attack,
        /// <summary>
        /// 魔攻下限
        /// </summary>
        min_magic_attack,
        /// <summary>
        /// 魔攻上限
        /// </summary>
        max_magic_attack,
        /// <summary>
        /// 道攻下限
        /// </summary>
        min_taoist_attack,
        /// <summary>
        /// 道攻上限
        /// </summary>
        max_taoist_attack,
        /// <summary>
        /// 物防下限
        /// </summary>
        min_def,
        /// <summary>
        /// 物防上限
        /// </summary>
        max_def,
        /// <summary>
        /// 魔防下限
        /// </summary>
        min_magic_def,
        /// <summary>
        /// 魔防上限
        /// </summary>
        max_magic_def,
        /// <summary>
        /// Follows the last attribute, so its value, 13, is the number of values before it, None
        /// included.
        /// </summary>
        _LastNotUse
    };
    public UIImageButton btnUpgrade;
    public UIImageButton btnExchange;
    public UILabel txtRank;
    public UILabel txtBuildingCount;
    public UILabel txtMyContributeCount;
    public UILabel txtContributeLV1;
    public UILabel txtContributeLV2;
    public UILabel txtContributeLV3;
    /// <summary>
    /// Matched to upgrade attributes by index; it needs at least as many labels as the config has
    /// attributes.
    /// </summary>
    public List<UILabel> propertyLabel = new List<UILabel>();
    void Awake()
    {
        // Both listeners are added in Awake and removed in OnDestroy.
        EventManager.instance.AddEventListener(EventManager.instance, "CONTRIBUTE_TO_GUILD_COMP", this.OnDonateComp, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, "GET_GUILD_INFO_COMP", this.OnGetGuildInfoComp, false, false);
        
    }

    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "CONTRIBUTE_TO_GUILD_COMP", this.OnDonateComp);
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_GUILD_INFO_COMP", this.OnGetGuildInfoComp);
    }

    private void OnGetGuildInfoComp(params object[] args)
    {
        this.RefreshInfo();
    }

    private void OnDonateComp(params object[] args)
    {
        NetProtocol.DonateCurrencyResp resp = args[0] as NetProtocol.DonateCurrencyResp;
        // Any nonzero result leaves the label unchanged.
        if (resp.result == 0)
        {
            txtMyContributeCount.text = resp.donate.ToString();
        }
    }

    void Start()
    {
        this.RefreshInfo();
    }

    private void RefreshInfo()
    {
        this.txtRank.text = ManagerTemplate<GuildManager>.instance.guildInfo.level.ToString();
        this.txtBuildingCount.text = ManagerTemplate<GuildManager>.instance.guildInfo.cur_build_value.ToString();
        Config.GuildUplv upLevelInfo = ManagerTemplate<GuildManager>.instance.GetGuildUpConfig();
        // Attributes fill labels in config order; extra labels keep their old text.
        for (Int32 i = 0; i < upLevelInfo.attributes.Count; i++)
        {
            propertyLabel[i].text = upLevelInfo.attributes[i].value.ToString();
        }
    }

    

    private void OnGetInfoComp(params object[] args)
    {
        Int32 lv = ManagerTemplate<GuildManager>.instance.guildInfo.level;
    }


    private void GetUpgradeInfo()
    {
        Facade.Instance.SendNotification(GuildCommand.NAME, null, "GET_GUILD_UPGRADE_INFO");
    }

    void OnEnable()
    {
        // Sent on every enable, so the upgrade info is asked for again each time the view is
        // shown.
        this.GetUpgradeInfo();
    }

    public void OnContribute1()
    { 
        // The tier number 1, 2 or 3 is the notification body.
        Facade.Instance.SendNotification(GuildCommand.NAME, 1, "CONTRIBUTE_TO_GUILD"); 
    }

    public void OnContribute2()
    { 
        Facade.Instance.SendNotification(GuildCommand.NAME, 2, "CONTRIBUTE_TO_GUILD"); 
    }

    public void OnContribute3()
    { 
        Facade.Instance.SendNotification(GuildCommand.NAME, 3, "CONTRIBUTE_TO_GUILD"); 
    }

    public void OnClickUpgrade() 
    {
        Facade.Instance.SendNotification(GuildCommand.NAME, null, "UPGRADE_GUILD");
    }
}
