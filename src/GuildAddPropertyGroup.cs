/*
 * Shows the stat bonuses from the current guild upgrade config and offers an exit-guild button.
 * The labels are filled on Start and again each time EventManager raises GET_GUILD_INFO_COMP. That
 * listener is removed in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using PrireLin.Managers;
using Config;

public class GuildAddPropertyGroup : MonoBehaviour 
{
    public UIButton BtnExit;

    public List<UILabel> propertyLabel = new List<UILabel>();    
    
    void Start()
    {
        // The listener is registered before the first UpdateInfo call, so guild info that arrives
        // later also refreshes the labels.
        Pool.GetComponent<UIEventListener>(BtnExit).onClick = OnClickExit;        
        EventManager.instance.AddEventListener(EventManager.instance, "GET_GUILD_INFO_COMP", UpdateInfo);
        UpdateInfo();
    }

    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_GUILD_INFO_COMP", UpdateInfo);
    }

    void OnClickExit(GameObject go)
    {
        // A member whose position is 1 gets the leader_exit_error tip; any other position sends
        // EXIT_GUILD.
        if (ManagerTemplate<GuildManager>.instance.memberInfo.position != 1)
        {
            Facade.Instance.SendNotification(GuildCommand.NAME, null, "EXIT_GUILD");
        }
        else
        {
            TipsManager.ShowOTTip("leader_exit_error");
        }
    }

    /// <summary>
    /// propertyLabel needs at least seven labels in this order: hp, mp, physical, magic and taoist
    /// attack, then physical and magic defense.
    /// </summary>
    void UpdateInfo(params object[] args)
    {
        UpdateHp();
        UpdateMp();
        UpdatePhysicsAttack();
        UpdateMagicAttack();
        UpdateDaoAttack();
        UpdatePhysicsDefense();
        UpdateMagicADefense();
    }

    void UpdateHp()
    {
        propertyLabel[0].text = GetAttribute("hp_lim").ToString();
    }

    void UpdateMp()
    {
        propertyLabel[1].text = GetAttribute("mp_lim").ToString();
    }

    void UpdatePhysicsAttack()
    {
        // The range stats render as "min - max", for example "120 - 180".
        propertyLabel[2].text = GetAttribute("min_attack") + " - " + GetAttribute("max_attack");
    }
    void UpdateMagicAttack()
    {
        propertyLabel[3].text = GetAttribute("min_magic_attack") + " - " + GetAttribute("max_magic_attack");
    }
    void UpdateDaoAttack()
    {
        propertyLabel[4].text = GetAttribute("min_taoist_attack") + " - " + GetAttribute("max_taoist_attack");
    }
    void UpdatePhysicsDefense()
    {
        propertyLabel[5].text = GetAttribute("min_def") + " - " + GetAttribute("max_def");
    }
    void UpdateMagicADefense()
    {
        propertyLabel[6].text = GetAttribute("min_magic_def") + " - " + GetAttribute("max_magic_def");
    }

    /// <summary>
    /// Looks up the attribute by key in the guild upgrade config, so each requested key must exist
    /// there. The config is fetched again on every call, meaning one refresh makes twelve lookups.
    /// </summary>
    int GetAttribute(string index)
    {
        GuildUplv guildAdditionalKV = ManagerTemplate<GuildManager>.instance.GetGuildUpConfig();
        return guildAdditionalKV.attributes.Find(
            delegate(PlayerFightKv e)
            {
                return e.key == index;
            }).value;
    }
}
