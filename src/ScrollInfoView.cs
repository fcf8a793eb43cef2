using System;
using UnityEngine;

/// <summary>
/// The dungeon info panel's scrolling text: the content, a line per wave/time (SetTimeBoCiEx) and
/// a click on a line that goes to the dungeon view's handler with the line's link.
/// </summary>
public class ScrollInfoView : MonoBehaviour
{
    public UILabel txtContent;
    public UILabel[] txtTimeBoCi;
    public UIScrollView scrollView;

    private bool _dirty;

    public void SetActionEvent(Action<string> actionEvent)
    {
        // A click on a line hands on the link under it ([url=...]), as the line's UrlLabEvent reads it.
        if (txtContent != null)
        {
            Pool.GetComponent<UrlLabEvent>(txtContent.gameObject).SetEvent(actionEvent);
        }
        if (txtTimeBoCi != null)
        {
            foreach (UILabel label in txtTimeBoCi)
            {
                Pool.GetComponent<UrlLabEvent>(label.gameObject).SetEvent(actionEvent);
            }
        }
    }

    public void SetPanelContent(string content)
    {
        if (txtContent != null && txtContent.text != content)
        {
            txtContent.text = content;
            _dirty = true;
        }
    }

    /// <summary>
    /// Sets the text of the i-th wave/time line; a line past the last is ignored.
    /// </summary>
    public void SetTimeBoCiEx(int i, string data)
    {
        if (txtTimeBoCi == null || i < 0 || i >= txtTimeBoCi.Length)
        {
            return;
        }
        txtTimeBoCi[i].gameObject.SetActive(!string.IsNullOrEmpty(data));
        txtTimeBoCi[i].text = data;
        _dirty = true;
    }

    /// <summary>
    /// Puts the scroll back to the top after the text changed.
    /// </summary>
    public void ShowFram()
    {
        if (_dirty && scrollView != null)
        {
            scrollView.ResetPosition();
        }
        _dirty = false;
    }
}
