// Stand-in for Prism 4's Microsoft.Practices.Prism.CollectionExtensions.
using System.Collections.Generic;

namespace Microsoft.Practices.Prism
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// There are no argument checks here, so null arguments fail with NullReferenceException
        /// rather than Prism's ArgumentNullException.
        /// </summary>
        public static ICollection<T> AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }

            return collection;
        }
    }
}
