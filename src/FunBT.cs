/*
 * Once setFun has stored a panel name, a function name and a close parameter, a click on this
 * button opens that panel through UIManager.
 */
using UnityEngine;

public class FunBT : MonoBehaviour {
    private string nUiName;
    private string nFunName;
    private CloseParam _closeParam;
    public void setFun(string name, string FunName, CloseParam closeParam = null)
    {
        nUiName = name;
        nFunName = FunName;
        _closeParam = closeParam;
    }
    void OnClick()
    {
		ManagerTemplate<UIManager>.instance.ShowUIPanel(nUiName, true, nFunName, 0, _closeParam, 100);
    }
}
