/*
 * A generic page navigator that tracks the previous and current pages and lists all pages. It can
 * step forward with an optional skip flag or jump straight to a page.
 */
namespace BootstrapperApp.Navigation
{
    internal interface INavigationService<T> where T : class
    {
        T PreviousPage { get; }

        T CurrentPage { get; }

        IEnumerable<T> Pages { get; }

        T GetNextPage(bool skipPage = false);

        T NavigateToPage(T page);
    }
}
