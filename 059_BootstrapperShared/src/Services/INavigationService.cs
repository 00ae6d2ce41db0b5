/*
 * Generic page-navigation contract tracking current and previous pages; GetNextPage accepts a
 * skipPage flag that defaults to false.
 */
using System.Collections.Generic;

namespace Bootstrapper.Shared.Services
{
    public interface INavigationService<T> where T : class
    {
        T PreviousPage { get; }
        T CurrentPage { get; }
        IEnumerable<T> Pages { get; }
        T GetNextPage(bool skipPage = false);
        T NavigateToPage(T page);
    }
}
