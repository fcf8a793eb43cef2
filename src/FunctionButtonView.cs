/*
 * Icon button for one function config. SetData stores the config and close parameter and sets the
 * icon. A click opens the config's panel when UIManager reports the function as existing, and
 * otherwise shows its openHint tip. Clicks before SetData do nothing.
 */
using Config;
using UnityEngine;

public class FunctionButtonView : MonoBehaviour
{
    private void Start()
    {
        Pool.GetComponent<UIEventListener>(this.btnGoto).onClick = new UIEventListener.VoidDelegate(this.OnClickOpenFunctionPanel);
    }

    private void OnClickOpenFunctionPanel(GameObject go)
    {
        if (this.myfcfg != null)
        {
            if (ManagerTemplate<UIManager>.instance.IsFunctionExist(this.myfcfg))
            {
                // The literal string "null" in the config means no function argument, so an empty
                // string is passed instead.
                if (this.myfcfg.ui.func != "null")
                {
                    ManagerTemplate<UIManager>.instance.ShowUIPanel(this.myfcfg.ui.panel, true, this.myfcfg.ui.func, 0, this._closeParam, 100);
                }
                else
                {
                    ManagerTemplate<UIManager>.instance.ShowUIPanel(this.myfcfg.ui.panel, true, string.Empty, 0, this._closeParam, 100);
                }
            }
            else
            {
                TipsManager.ShowTip(this.myfcfg.openHint);
            }
        }
    }

    public void SetData(Config.FuncCfg functioncfg, CloseParam closeParam)
    {
        this.myfcfg = functioncfg;
        this.iconView.spriteName = this.myfcfg.icon;
        this._closeParam = closeParam;
    }

    public UISprite iconView;

    public UIButton btnGoto;

    private Config.FuncCfg myfcfg;

    private CloseParam _closeParam;
}
