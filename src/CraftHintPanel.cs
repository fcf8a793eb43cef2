/*
 * Shows a help panel whose title and hint text come from localized keys built from a function
 * type, and closes itself by its prefab path.
 */
using UnityEngine;

public class CraftHintPanel : Panel
{
    public UIButton btnConfirm;
    public UIButton btnClose;
    public UILabel txtTitle;
    public UILabel txtHint;

	#region MonoBehaviour相关
    protected override void _FirstInit()
    {
        Pool.GetComponent<UIEventListener>(btnConfirm).onClick = OnClickbtnClose;
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
    }
    #endregion

    #region UI相关
    private void OnClickbtnClose(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Craft/CraftHintPanel");
    }

    /// <summary>
    /// funType is appended to both keys, so "2" reads CRAFT_HINT_TITLE_2 and CRAFT_OPER_HINT_2.
    /// </summary>
    public override void _FunPanel(string funType)
    {
        txtTitle.text = PrireLin.Managers.OTManager.instance.GetOT("CRAFT_HINT_TITLE_"+funType);
        txtHint.text = PrireLin.Managers.OTManager.instance.GetOT("CRAFT_OPER_HINT_"+funType);
    }
    #endregion
}
