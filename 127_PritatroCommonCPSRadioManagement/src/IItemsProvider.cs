using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.ViewCache
{
    /// <summary>
    /// Source of the items a ViewCache downloads page by page.
    /// </summary>
    public interface IItemsProvider<T>
    {
        /// <summary>
        /// The number of items the source holds; the cache asks once.
        /// </summary>
        int GetTotalCount();

        /// <summary>
        /// Reads up to length items from startIndex and reports how long the read took. A page
        /// shorter than length is the last one.
        /// </summary>
        IList<T> FetchRange(int startIndex, int length, out int milliseconds);

        /// <summary>
        /// Attaches the validator to an item before the cache shows it.
        /// </summary>
        void SetValidator(T item);
    }
}
