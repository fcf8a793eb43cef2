/*
 * Hosts the settings sub-views and the item picker, and shows or hides the picker on request.
 * _FunPanel selects a tab from its string argument. Close sends SHOW_SETTING_PANEL, which the
 * mediator treats as a toggle and so closes this open panel.
 */
using Net;
using PureMVC.Patterns;
using UnityEngine;

public class SettingPanelView : Panel {

    public AutoAtkSettingView AutoATKView;
    public SysSettingView SysSettingView;
    public PicSettingView PicSettingView;
    public UIButton BtnClose;

    public SettingItemPanel SettingItemPanel;

    public UIToggle BtnAutoATK;
    public UIToggle BtnSys;
    public UIToggle PicSys;
    public enum SubPage{AutoATK = 1 , Sys};  
    void Awake() {
        Pool.GetComponent<UIEventListener>(BtnClose).onClick = OnClickClose;
    }


    public void ShowSettingItemPanel(bool isShow) {
        SettingItemPanel.gameObject.SetActive(isShow);
    }


    public override void _FunPanel(string funType) {
        
        // funType is matched against the enum names "AutoATK" and "Sys". Any other string leaves
        // the tabs as they are.
        if (funType == SubPage.AutoATK.ToString()) {
            BtnAutoATK.value = true;
        }
        else if (funType == SubPage.Sys.ToString()) {
            BtnSys.value = true;
        }

        
    }

    void OnClickClose(GameObject go) {
        Facade.Instance.SendNotification(SettingNotes.SHOW_SETTING_PANEL);
    }
}
