/*
 * Shows a text alert as a Panel: content reads and writes label.text, giving null and ignoring
 * writes when no label is assigned, and a click on the mask hands the object back to Pool.
 */
using UnityEngine;


public class Alert : Panel
{
    public UILabel label;

    UIEventListener _maskListener;

    #region implement
    protected override void _Opened()
    {
       
    }

    protected override void _Dispose()
    {
        _maskListener.onClick -= _OnClickMask;
    }
    #endregion

    private void _OnClickMask(GameObject go)
    {
        Pool.Recycle(gameObject, false);
    }

    public string content
    {
        get { return label != null ? label.text : null; }
        set
        {
            if (label != null)
            {
                label.text = value;
            }
        }
    }
}
