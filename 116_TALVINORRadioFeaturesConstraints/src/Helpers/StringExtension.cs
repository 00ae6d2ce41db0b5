/*
 * Adds a case-insensitive, ordinal string inequality check, where two nulls count as equal.
 */
using System;

namespace TALVINOR.RadioFeatures.Constraints.Helpers
{
    public static class StringExtension
    {
        public static bool NotEquals(this string objA, string objB)
        {
            return !string.Equals(objA, objB, StringComparison.OrdinalIgnoreCase);
        }
    }
}
