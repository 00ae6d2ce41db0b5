/*
 * Checks that every item in a sequence yields the same selected value as the first item, compared
 * with object.Equals.
 */
namespace Pritatro.CommonCPS.RadioManagement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class EnumerableExtensions
    {
        public static bool IsEqualInAll<T, TResult>(this IEnumerable<T> items, Func<T, TResult> selector)
        {
            // An empty sequence throws here instead of counting as all equal.
            if (!items.Any())
            {
                throw new InvalidOperationException("Sequence contains no elements");
            }

            T firstItem = items.First();
            TResult firstItemValue = selector(firstItem);
            // Example: lengths of "ab" and "cd" are 2 and 2, so the result is true.
            return items.All(x => Equals(firstItemValue, selector(x)));
        }
    }
}
