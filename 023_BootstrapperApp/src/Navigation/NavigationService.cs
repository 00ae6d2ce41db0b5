/*
 * Moves through an ordered linked list of pages and keeps one of them as the current page. A page
 * left going forward becomes Visited, a page left going back becomes NotVisited, and the page
 * reached becomes Active. Pages whose ShouldBeSkipped is true are passed over by calling the same
 * step again. Reading PreviousPage moves back one page, so it changes state just as GetNextPage
 * does.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BootstrapperApp.Navigation;

internal class NavigationService : INavigationService<IPage>
{
    #region Public Members

    /// <summary>
    /// A null list is allowed; the current page then stays null and CurrentPage throws
    /// InvalidOperationException.
    /// </summary>
    public NavigationService(LinkedList<IPage> pages)
    {
        _pages = pages;
        _currentPage = _pages?.FirstOrDefault();
    }

    public IPage PreviousPage => GetPreviousPage();
    public IPage CurrentPage => GetCurrentPage();
    public IEnumerable<IPage> Pages => GetPages();

    #endregion
    
    #region Private Members

    IPage GetCurrentPage()
    {
        return _currentPage ?? (_currentPage = _pages?.FirstOrDefault()) ?? throw new InvalidOperationException("No page available.");
    }

    public IPage GetNextPage(bool skipPage = false)
    {
        if (_currentPage != null && _pages != null)
        {
            // Find returns the first node equal to the current page, so a page listed twice
            // resumes from its first position. A page not in the list leaves the current page
            // unchanged.
            var nextNode = _pages.Find(_currentPage)?.Next;
            if (nextNode != null)
            {
                _currentPage.PageState = PageState.Visited;
                _currentPage = nextNode.Value;
                _currentPage.PageState = PageState.Active;

                // Take pages A, B, C with B skipped. Moving on from A marks A Visited and makes B
                // Active, then the recursive call marks B Visited and makes C Active.
                if (nextNode.Value.ShouldBeSkipped)
                {
                    GetNextPage();
                }
            }
        }

        return _currentPage ?? throw new InvalidOperationException("No page available.");
    }

    public IPage NavigateToPage(IPage page)
    {
        if (_currentPage != null)
        {
            _currentPage.PageState = PageState.Visited;
        }

        _currentPage = page;
        _currentPage.PageState = PageState.Active;
            
        return _currentPage;
    }

    IPage GetPreviousPage()
    {
        if (_currentPage != null && _pages != null)
        {
            var previousNode = _pages.Find(_currentPage)?.Previous;
            if (previousNode != null)
            {
                _currentPage.PageState = PageState.NotVisited;
                _currentPage = previousNode.Value;
                _currentPage.PageState = PageState.Active;
                    
                if (_currentPage.ShouldBeSkipped)
                {
                    GetPreviousPage();
                }

                return _currentPage;
            }
        }

        return _currentPage ?? throw new InvalidOperationException("No page available.");
    }

    IEnumerable<IPage> GetPages()
    {
        return _pages ?? new LinkedList<IPage>();
    }

    #endregion
    #region Fields

    readonly LinkedList<IPage> _pages;
    IPage _currentPage;

    #endregion
}
