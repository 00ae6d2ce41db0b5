/*
 * Finds the first position of a string inside a StringBuilder by checking every start position
 * character by character, without building a string from the builder. It returns -1 for a null
 * builder, a null or empty value, a value longer than the builder, or no match.
 */
using System.Text;

namespace BL.Utility
{
    public static class StringBuilderExtension
    {
        public static int IndexOf(this StringBuilder theStringBuilder, string value)
        {
            if (theStringBuilder == null)
            {
                return -1;
            }

            if (string.IsNullOrEmpty(value))
            {
                return -1;
            }

            int theStringBuilderCount = theStringBuilder.Length;
            int valueCount = value.Length;
            if (theStringBuilderCount < valueCount)
            {
                return -1;
            }

            // Last possible start plus one, for example builder length 5 and value length 2 allow
            // starts 0 through 3.
            var maxRangeToCompare = theStringBuilderCount - valueCount + 1;
            for (int theStringBuilderCharIndex = 0; theStringBuilderCharIndex < maxRangeToCompare; theStringBuilderCharIndex++)
            {
                bool IsTheValueMatched = true;
                for (int valueCharIndex = 0; valueCharIndex < valueCount; valueCharIndex++)
                {
                    // An ordinal, case-sensitive comparison of single characters; the first
                    // mismatch stops checking that start position.
                    if (theStringBuilder[theStringBuilderCharIndex + valueCharIndex] != value[valueCharIndex])
                    {
                        IsTheValueMatched = false;
                        break;
                    }
                }

                if (IsTheValueMatched)
                {
                    return theStringBuilderCharIndex;
                }
            }

            return -1;
        }
    }
}
