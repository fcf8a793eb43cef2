/*
 * Ready prompt for the manor war. Its enter button first closes the ManorWarReadyPanel prefab,
 * then sends GOTO_GUILD_AREA, the same travel request that JoinAreaFightView uses.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;
using UnityEngine;


public class ManorWarReadyPage : MonoBehaviour
{
    public UIButton btnEnter;

    // Use this for initialization
    void Start() 
    {
        Pool.GetComponent<UIEventListener>(btnEnter).onClick = OnClickbtnEnter;
    }

    void OnClickbtnEnter(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Guild/ManorWarReadyPanel");
        Facade.Instance.SendNotification(GuildCommand.NAME, null, "GOTO_GUILD_AREA");
    }
}
