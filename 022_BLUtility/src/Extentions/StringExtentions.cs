using System;

namespace BL.Utility.Extentions
{
    public static class StringExtentions
    {
        /// <summary>
        /// True when the two strings differ ordinal (case counts); two nulls are equal.
        /// </summary>
        public static bool NotEqualsOrdinal(this string value, string other)
        {
            return !string.Equals(value, other, StringComparison.Ordinal);
        }
    }
}
