/*
 * Confirmation panel for leaving the guild. On enable it fills the prompt with the guild name; OK
 * sends EXIT_GUILD and closes the panel through UIManager by its prefab path.
 */
using PrireLin.Display;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class QuitGuildView : Panel {
    public UIButton BtnClose;
    public UIButton BtnOK;
    public UILabel txtInfo;

    private void Awake()
    {
        Pool.GetComponent<UIEventListener>(BtnClose).onClick = OnClickClose;
        Pool.GetComponent<UIEventListener>(BtnOK).onClick = OnClickConfirm;
    }

    private void OnEnable()
    {
        // Reads guildInfo.name each time the panel opens, so guildInfo must be set by then.
        txtInfo.text = OTManager.Get("quit_guild_tip", ManagerTemplate<GuildManager>.instance.guildInfo.name);
    }

    private void OnClickConfirm(GameObject go)
    {
        // A leader with other members still in the guild is shown tip 2102 and sends no exit.
        if (ManagerTemplate<GuildManager>.instance.IsGuildLeader() && ManagerTemplate<GuildManager>.instance.guildInfo.num_cur > 1)
        {
            TipsManager.ShowTip(2102);
            return;
        }
        Facade.Instance.SendNotification(GuildCommand.NAME, null, "EXIT_GUILD");
        OnClickClose(null);
    }

    private void OnClickClose(GameObject go)
    {
        // Closes by the same path that MemberView passes to ShowUIPanel, so the two strings must
        // match.
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Guild/Page/Member/QuitGuildPanel");
    }
}
