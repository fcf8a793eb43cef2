/*
 * Shows a tip message. Clicking OK calls OnClickedOK if it is assigned; the panel never closes
 * itself.
 */
using System;
using UnityEngine;

public class TipPanel : Panel
{
    public UIButton BtnOK;
    public UILabel TxtTips;
    public Action OnClickedOK;

    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(BtnOK).onClick = OnClickbtnOK;
    }

    private void OnClickbtnOK(GameObject go)
    {
        if (OnClickedOK != null)
        {
            OnClickedOK();
        }
    }

    public void SetTips(string msg)
    {
        TxtTips.text = msg;
    }
}
