/*
 * Upgrade panel with single and automatic upgrade buttons, both sending WING_UPGRADE to
 * WingCommand. Automatic mode swaps the buttons for a stop button and calls RequestUpgrade at once
 * and then every 1.5 s. It runs until item 1080004 is no longer found, the user stops it, or the
 * panel is disposed.
 */
using UnityEngine;
using PrireLin;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PrireLin.Managers;
using PureMVC.Patterns;
using NetProtocol;
using Config;
using Boomlagoon.JSON;

public class WingUpPanel : Panel {

    public UIButton closeButton;
    public UIButton UGButton;
    public UIButton AutoUGButton;
    public UIButton StopAutoUGButton;

    public UILabel curwingname;
    public UILabel nextwingname;
    public UILabel curwingpower;
    public UILabel nextwingpwoer;
    public UISprite winglooks;//翅膀外形

    public UISlider wingupProgressBar;//成长值进度条

    public List<UILabel> curPropertyList = new List<UILabel>();
    public List<UILabel> nextPropertyList = new List<UILabel>();

    protected override void _Init()
    {
		Pool.GetComponent<UIEventListener> (closeButton).onClick = this.OnClickClose;
		Pool.GetComponent<UIEventListener> (UGButton).onClick = this.OnClickUpgrade;
		Pool.GetComponent<UIEventListener> (AutoUGButton).onClick = this.OnClickAutoUpgrade;
		Pool.GetComponent<UIEventListener> (StopAutoUGButton).onClick = this.OnClickCancelAutoUG;
    }

    void OnClickCancelAutoUG(GameObject go)
    {
        CancelAutoUG();
    }
    

    void CancelAutoUG()
    {
        UGButton.gameObject.SetActive(true);
        AutoUGButton.gameObject.SetActive(true);
        StopAutoUGButton.gameObject.SetActive(false);
        // CancelInvoke with no arguments stops every pending Invoke on this component, which ends
        // the repeating request.
        CancelInvoke();
    }

    void OnClickAutoUpgrade(GameObject go)
    { 
        StartAutoUG();
    }
      
    void StartAutoUG()
    {
        UGButton.gameObject.SetActive(false);
        AutoUGButton.gameObject.SetActive(false);
        StopAutoUGButton.gameObject.SetActive(true);
       // The method is passed by name as a string, so it has to stay in step with RequestUpgrade's
       // name.
       InvokeRepeating("RequestUpgrade", 0.0f, 1.5f);
    }
    void OnClickClose(GameObject go)
    {
		// Hides this panel and shows the role panel, both through notifications.
		this.SendNotification("WING_SHOW_UG_PANEL", false);
        this.SendNotification("ROLE_SHOW_PANEL");
    }
    void OnClickUpgrade(GameObject go)
    {
        this.SendNotification(WingCommand.NAME, null, "WING_UPGRADE");
    }
    void RequestUpgrade()
    {
        if (ManagerTemplate<ItemManager>.instance.SpecifyItem(1080004L) != null)
        {
            this.SendNotification(WingCommand.NAME, null, "WING_UPGRADE");
        }
        else 
        {
            CancelAutoUG(); 
        }
    }
    /// <summary>
    /// Disposal stops any running auto upgrade and restores the button layout.
    /// </summary>
    protected override void _Dispose() {
        CancelAutoUG();
    }
}
