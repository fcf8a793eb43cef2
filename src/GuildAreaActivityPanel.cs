/*
 * Activity entry panel. Closing sends GUILD_SHOW_AREA_PANEL; joining opens the guild panel with
 * the argument "5" when the player's guild_id is positive, and otherwise shows tip 231.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;
using UnityEngine;


public class GuildAreaActivityPanel : MonoBehaviour
{
    public UIButton BtnJoinAreaFight;
    public UIButton BtnClose;

    // Use this for initialization
    void Start() 
    {
        Pool.GetComponent<UIEventListener>(BtnJoinAreaFight).onClick = OnClickJoinAreaFight;
        Pool.GetComponent<UIEventListener>(BtnClose).onClick = OnClickClose;
    }

    void OnClickClose(GameObject go)
    {
        Facade.Instance.SendNotification("GUILD_SHOW_AREA_PANEL");
    }

    void OnClickJoinAreaFight(GameObject go)
    {
        // A guild_id of zero or less counts as having no guild.
        if (PlayerManager.me.guild_id > 0)
        {

            Facade.Instance.SendNotification("GUILD_SHOW_PANEL", "5");
        }
        else
        {
            TipsManager.ShowTip(231);//您没有帮会
        }
    }
}
