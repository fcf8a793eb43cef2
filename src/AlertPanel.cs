/*
 * Shows a titled message with an OK button and an optional Cancel button, and runs a
 * caller-supplied action when either is clicked. Start attaches click handlers to both buttons
 * through UIEventListener and records where OK sits. SetStyle fills the two labels, then either
 * hides Cancel and shifts OK, or shows both buttons with OK at its recorded place. Each click runs
 * its callback, if one is set, and then hands the GameObject back to Pool.
 */
using System;
using UnityEngine;


/// <summary>
/// 提示面板
/// </summary>
public class AlertPanel : MonoBehaviour
{
    public enum ViewStyle
    {
        OK,
        OKCancle,
    }

    public UILabel txtTitle;
    public UILabel txtContent;
    public UIButton btnOK;
    public UIButton btnCancle;

    public System.Action OnClickedOKCallback;
    public System.Action OnClickedCancelCallBack;

    Vector3 originalOKPos = Vector3.zero;


    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnOK).onClick = OnClickOK;
        Pool.GetComponent<UIEventListener>(btnCancle).onClick = OnClickCancel;
        originalOKPos = btnOK.transform.localPosition;
    }

    public void SetStyle(string content, string title = "提示", ViewStyle style = ViewStyle.OK)
    {
        txtTitle.text = title;
        txtContent.text = content;

        // This covers SetStyle being called before Start has recorded the position. Vector3.zero
        // also serves as the "not yet recorded" marker, so an OK button placed at the local origin
        // is read again on every call.
        if (originalOKPos == Vector3.zero)
        {
            originalOKPos = btnOK.transform.localPosition;
        }

        if (style == ViewStyle.OK)
        {
            btnCancle.gameObject.SetActive(false);
            // The offset is always taken from the recorded position, so repeated calls never add
            // up. For example, a recorded position of (-100, -150, 0) puts OK at (0, -150, 0)
            // every time.
            btnOK.transform.localPosition = originalOKPos + Vector3.right * 100;

        }
        else if (style == ViewStyle.OKCancle)
        {
            btnCancle.gameObject.SetActive(true);
            btnOK.gameObject.SetActive(true);
            btnOK.transform.localPosition = originalOKPos;
        }
    }

    void OnClickOK(GameObject go)
    {
        if (OnClickedOKCallback != null)
        {
            OnClickedOKCallback();
        }
        // The callback runs before the object is recycled. The callbacks are never cleared, so a
        // pooled panel that is reused keeps them until they are assigned again.
        Pool.Recycle(gameObject, false);
    }

    void OnClickCancel(GameObject go)
    {
        if (OnClickedCancelCallBack != null)
        {
            OnClickedCancelCallBack();
        }

        Pool.Recycle(gameObject, false);
    }
}
