using System;
using UnityEngine;

/// <summary>
/// The common background of a panel or dialog that BGTemplate builds: title, size and a close
/// button that calls OnClose.
/// </summary>
public class PanelBG : UIViewBase
{
    public UILabel txtTitle;
    public UISprite spBackground;
    public UIButton btnClose;

    public Action OnClose;

    void Start()
    {
        if (btnClose != null)
        {
            UIEventListener.Get(btnClose.gameObject).onClick = OnClickClose;
        }
    }

    private void OnClickClose(GameObject go)
    {
        if (OnClose != null)
        {
            OnClose();
        }
    }

    public void Init(string title, Transform parent, int width, int height)
    {
        if (txtTitle != null)
        {
            txtTitle.text = title;
        }
        if (spBackground != null)
        {
            spBackground.width = width;
            spBackground.height = height;
        }
    }

    /// <summary>
    /// Shows or hides the close button.
    /// </summary>
    public void SetBtActive(bool active)
    {
        if (btnClose != null)
        {
            btnClose.gameObject.SetActive(active);
        }
    }
}
