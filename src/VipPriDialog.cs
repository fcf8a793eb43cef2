/*
 * Shows a two-line confirm dialog. Show stores a DialoShowInfo in a static field and asks
 * UIManager to open the prefab, and _Init later reads that field to bind text and buttons. Show
 * must therefore run before the panel initialises, and a later Show replaces the info.
 */
using UnityEngine;

public class VipPriDialog : Panel
{
    /// <summary>
    /// A fluent builder: each setter stores one value and returns the same instance so calls can be
    /// chained.
    /// </summary>
    public class DialoShowInfo
    {
        public string tips1;
        public string tips2;
        public string confirmLabel;
        public string cancelLabel;
        public System.Action onConfirm;
        public System.Action onBack;

        public DialoShowInfo Tips1(string tips1){
            this.tips1 = tips1;
            return this;
        }

        public DialoShowInfo Tips2(string tips2){
            this.tips2 = tips2;
            return this;
        }

        public DialoShowInfo ConfirmLabel(string confirmLabel){
            this.confirmLabel = confirmLabel;
            return this;
        }

        public DialoShowInfo CancelLabel(string cancelLabel){
            this.cancelLabel = cancelLabel;
            return this;
        }

        public DialoShowInfo OnConfirm(System.Action onConfirm){
            this.onConfirm = onConfirm;
            return this;
        }

        public DialoShowInfo OnBack(System.Action onBack){
            this.onBack = onBack;
            return this;
        }

    }

    

    #region 显示接口
    //跳转接口
    static VipPriDialog.DialoShowInfo _showInfo;
    // various params needed for showing it
    public static void Show(VipPriDialog.DialoShowInfo showInfo)
    {
        // The panel is opened with the same prefab path that the buttons later close.
        VipPriDialog._showInfo = showInfo;
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/VIP/VipPriDialog", true, string.Empty, 0, null, 100);
    }
    #endregion

    #region 组件绑定
    
    public UILabel tips1;
    public UILabel tips2;
    public UIButton cancel;
    public UIButton view;
    public UIButton closeButton;

    #endregion

    #region 面板初始化
    // called after UI is added into scene
    protected override void _Init()
    {
        // Confirm runs onConfirm but leaves the panel open.
        Pool.GetComponent<UIEventListener>(view).onClick = delegate(GameObject e) {
            if(_showInfo.onConfirm != null){
                _showInfo.onConfirm();
            }
        };
        // Cancel closes the panel first, then runs onBack if it is set.
        Pool.GetComponent<UIEventListener>(cancel).onClick = delegate(GameObject e) {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/VIP/VipPriDialog");
            if(_showInfo.onBack != null){
                _showInfo.onBack();
            }
        };
        // The close button only closes the panel, without calling either action.
        Pool.GetComponent<UIEventListener>(closeButton).onClick = delegate(GameObject e) {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/VIP/VipPriDialog");
        };
        tips1.text = _showInfo.tips1;
        tips2.text = _showInfo.tips2;

        // Each button's label is the first UILabel found among its children.
        view.GetComponentInChildren<UILabel>().text = _showInfo.confirmLabel;
        cancel.GetComponentInChildren<UILabel>().text = _showInfo.cancelLabel;
    }
    #endregion
}
