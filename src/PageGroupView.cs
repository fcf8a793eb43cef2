using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Page turner of a list the server pages: previous/next buttons and the "current/max" label; a
/// turn or a new page count calls every change callback, which reads CurPage (pages count from 1).
/// </summary>
public class PageGroupView : MonoBehaviour
{
    public UIButton btnPrev;
    public UIButton btnNext;
    public UILabel txtPage;

    private int _curPage = 1;
    private int _maxPage = 1;
    private List<EventDelegate.Callback> _callbacks = new List<EventDelegate.Callback>();

    public int CurPage
    {
        get { return _curPage; }
    }

    void Start()
    {
        if (btnPrev != null)
        {
            UIEventListener.Get(btnPrev.gameObject).onClick = go => Turn(_curPage - 1);
        }
        if (btnNext != null)
        {
            UIEventListener.Get(btnNext.gameObject).onClick = go => Turn(_curPage + 1);
        }
        Refresh();
    }

    public void AddChangeCallback(EventDelegate.Callback callback)
    {
        if (!_callbacks.Contains(callback))
        {
            _callbacks.Add(callback);
        }
    }

    public void SetMaxPage(int maxPage)
    {
        _maxPage = Mathf.Max(1, maxPage);
        if (_curPage > _maxPage)
        {
            _curPage = _maxPage;
        }
        Changed();
    }

    public void SetPageInfo(int page, int maxPage)
    {
        _maxPage = Mathf.Max(1, maxPage);
        _curPage = Mathf.Clamp(page, 1, _maxPage);
        Refresh();
    }

    private void Turn(int page)
    {
        if (page < 1 || page > _maxPage || page == _curPage)
        {
            return;
        }
        _curPage = page;
        Changed();
    }

    /// <summary>
    /// A new page count shows the (clamped) page again: the lists rebuild their rows in the change
    /// callbacks (ApplyMemberView shows its rows only so).
    /// </summary>
    private void Changed()
    {
        Refresh();
        foreach (EventDelegate.Callback callback in new List<EventDelegate.Callback>(_callbacks))
        {
            callback();
        }
    }

    private void Refresh()
    {
        if (txtPage != null)
        {
            txtPage.text = _curPage + "/" + _maxPage;
        }
        if (btnPrev != null)
        {
            btnPrev.isEnabled = _curPage > 1;
        }
        if (btnNext != null)
        {
            btnNext.isEnabled = _curPage < _maxPage;
        }
    }
}
