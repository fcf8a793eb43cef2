using UnityEngine;

/// <summary>
/// Page turner of a paged storage: previous/next buttons and the "current/max" label; a turn calls
/// onPageChange with the new page (pages count from 1).
/// </summary>
public class PageController : MonoBehaviour
{
    public delegate void PageChange(int page);

    public UIButton btnPrev;
    public UIButton btnNext;
    public UILabel txtPage;

    public int currentPage = 1;
    public int maxpage = 1;
    public int pageLength;
    public PageChange onPageChange;

    void Start()
    {
        if (btnPrev != null)
        {
            UIEventListener.Get(btnPrev.gameObject).onClick = go => DelegatePage(false);
        }
        if (btnNext != null)
        {
            UIEventListener.Get(btnNext.gameObject).onClick = go => DelegatePage(true);
        }
        UpdatePageTXT();
        CheckButton();
    }

    /// <summary>
    /// Turns to the next page (true) or the previous one (false), within 1..maxpage.
    /// </summary>
    public void DelegatePage(bool isNext)
    {
        int page = isNext ? currentPage + 1 : currentPage - 1;
        if (page < 1 || page > maxpage)
        {
            return;
        }
        currentPage = page;
        UpdatePageTXT();
        CheckButton();
        if (onPageChange != null)
        {
            onPageChange(currentPage);
        }
    }

    public void UpdatePageTXT()
    {
        if (currentPage > maxpage)
        {
            currentPage = Mathf.Max(1, maxpage);
        }
        if (txtPage != null)
        {
            txtPage.text = currentPage + "/" + maxpage;
        }
    }

    public void CheckButton()
    {
        if (btnPrev != null)
        {
            btnPrev.isEnabled = currentPage > 1;
        }
        if (btnNext != null)
        {
            btnNext.isEnabled = currentPage < maxpage;
        }
    }
}
