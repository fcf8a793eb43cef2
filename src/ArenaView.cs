/*
 * Arena panel that switches between a ranking page and a PVP page. The close button is hidden
 * while the PVP page is shown. Refresh requests are broadcast as a PureMVC notification for other
 * listeners to handle.
 */
using UnityEngine;
using NetProtocol;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ArenaView : Panel
{
    public ArenaPageRank pageRank;
    public ArenaPagePVP pagePVP;

    public UIButton btnClose;

    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
    }

    public override void _RefreshPanel()
    {
        Facade.Instance.SendNotification("ARENA_REF_PANEL");
    }

    private void OnClickbtnClose(GameObject go)
    {
        // Resets the PVP page's turn-based controller before the panel closes, so that state is
        // cleared before the next open.
        pagePVP.turnBaseCon.Reset();
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Arena/ArenaPanel");
    }

    public void StartPVP()
    {
        // The close button stays hidden until SkipPVP reverses all three toggles.
        btnClose.gameObject.SetActive(false);
        pageRank.gameObject.SetActive(false);
        pagePVP.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the close button again when this returns to the ranking page.
    /// </summary>
    public void SkipPVP()
    {
        btnClose.gameObject.SetActive(true);
        pageRank.gameObject.SetActive(true);
        pagePVP.gameObject.SetActive(false);
    }
}
