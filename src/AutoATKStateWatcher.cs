/*
 * Shows its GameObject only while FightManager.ENABLE_AUTO_ATK is set, applying the state once in
 * Start. Its button opens the settings panel on the AutoATK sub-page. OnAutoATKStateChange ignores
 * its arguments, so any caller can use it to refresh the state.
 */
using PrireLin.Managers;
using UnityEngine;

public class AutoATKStateWatcher : MonoBehaviour
{
    public UIButton BtnAutoAtkSetting;

    public AutoATKStateWatcher()
    {
    }

    private void Start()
    {
        this.OnAutoATKStateChange(new object[0]);
        Pool.GetComponent<UIEventListener>(this.BtnAutoAtkSetting).onClick = new UIEventListener.VoidDelegate(this.OnClickAutoAtkSetting);
    }

    private void OnClickAutoAtkSetting(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Setting/SettingPanel", true, SettingPanelView.SubPage.AutoATK.ToString(), 0, null, 100);
    }

    public void OnAutoATKStateChange(params object[] args)
    {
        base.gameObject.SetActive(FightManager.ENABLE_AUTO_ATK);
    }
}
