/*
 * Page counter kept within a minimum and maximum page. Setting CurrentPage clamps the value, then
 * calls the OnPageChangedRender hook and the callback supplied to Init. Init must run first,
 * because it sets the bounds and the callback that the setter relies on.
 */
using System;
using UnityEngine;

public class PageNav:MonoBehaviour
{
    int currentPage;
    public int CurrentPage
    {
        get
        {
            return currentPage;
        }
        set
        {
            // The equality test runs before clamping. For example, with maxPage 5 and page 5,
            // setting 6 clamps to 5 and still renders and calls the callback again.
            if (value == currentPage)
                return;
            if (value > maxPage)
                value = maxPage;
            if (value < minPage)
                value = minPage;
            currentPage = value;
            
            OnPageChangedRender(currentPage, minPage, maxPage);

            if (OnPageChanged != null)
                OnPageChanged();
        }
    }

    int maxPage;
    public int MaxPage
    {
        get
        {
            return maxPage;
        }
    }

    int minPage;
    public int MinPage
    {
        get
        {
            return minPage;
        }
    }

    public int PageCount
    {
        get
        {
            // Example: pages 1 to 4 give a count of 4.
            return MaxPage - MinPage + 1;
        }
    }

    System.Action OnPageChanged;

    public void Init(int currentPage, int maxPage, int minPage = 1, Action onPageChanged = null)
    {
        OnPageChanged = onPageChanged;

        // A maxPage below minPage is raised to minPage, so there is always at least one page.
        if (maxPage < minPage)
            maxPage = minPage;

        this.maxPage = maxPage;
        this.minPage = minPage;
        // Resetting to -1 makes the assignment below count as a change for any normal page number,
        // so the clamp, render and callback all run on Init.
        this.currentPage = -1;
        CurrentPage = currentPage;
    }

    public void Prev()
    {
        CurrentPage -= 1;
    }

    public void Next()
    {
        CurrentPage += 1;
    }

    protected virtual void OnPageChangedRender(int currentPage, int minPage, int maxPage)
    {
        
    }
    
}
