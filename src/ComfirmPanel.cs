using System;
using UnityEngine;

/// <summary>
/// Common question panel with OK and cancel buttons; _FunPanel gives the question, and closing is
/// left to the handlers.
/// </summary>
public class ComfirmPanel : Panel
{
    public UIButton BtnOK;
    public UIButton BtnCancel;
    public UILabel TxtTips;
    public Action OnComfirmClicked;
    public Action OnCancelClicked;

    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(BtnOK).onClick = OnClickbtnOK;
        Pool.GetComponent<UIEventListener>(BtnCancel).onClick = OnClickbtnCancel;
    }

    public override void _FunPanel(string funType)
    {
        TxtTips.text = funType;
    }

    private void OnClickbtnOK(GameObject go)
    {
        if (OnComfirmClicked != null)
        {
            OnComfirmClicked();
        }
    }

    private void OnClickbtnCancel(GameObject go)
    {
        if (OnCancelClicked != null)
        {
            OnCancelClicked();
        }
    }
}
