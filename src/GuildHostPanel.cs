/*
 * Hosts the guild apply and guild management panels and switches between them. Each panel is
 * created through UIManager on its first request. Later requests hide the other panel and
 * reactivate the requested one. A refresh forwards nFunString through GUILD_REF_HOST_PANEL.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Config;

public class GuildHostPanel : Panel
{
    public GameObject CreateGuildPanel;
    public GameObject ManageGuildPanel;
    public override void _RefreshPanel()
    {        
        Facade.Instance.SendNotification("GUILD_REF_HOST_PANEL", nFunString);
    }

    public void ShowApplyView()
    {
        if (null == CreateGuildPanel)
        {
            // On first creation the other panel is not hidden here; only the else branch
            // deactivates it.
            CreateGuildPanel = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/GuildApplyPanel", true, string.Empty, 0, closeParam);
        }
        else 
        {
            if (null != ManageGuildPanel)
            {
                ManageGuildPanel.gameObject.SetActive(false);
            }
            CreateGuildPanel.gameObject.SetActive(true);
        }
    }

    public void ShowManagerView(string funType = null)
    {
        if (null == ManageGuildPanel)
        {
            ManageGuildPanel = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/GuildPanel", true, string.Empty, 0, closeParam);
        }
        else
        {
            if (null != CreateGuildPanel)
            {
                CreateGuildPanel.gameObject.SetActive(false);
            }
            ManageGuildPanel.gameObject.SetActive(true);
        }
        // funType is forwarded to GuildView.FunPanel after the panel exists, whether it was just
        // created or reused.
        if (null != funType)
        {            
            ManageGuildPanel.GetComponent<GuildView>().FunPanel(funType);
        }
    }
}
