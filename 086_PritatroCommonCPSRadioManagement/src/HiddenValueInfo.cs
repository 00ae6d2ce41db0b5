using System.Text.RegularExpressions;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Pairs a hidden value with a masked text that only reveals its length.
    /// </summary>
    public class HiddenValueInfo
    {
        private const char DisplayCharacter = '-';
        private static readonly Regex _regAllAsterisk = new Regex("^\\*+$", RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// A string filed with some placeholder characters to display.
        /// </summary>
        public string DisplayText { get { return GetDisplayText(RealText); } }

        /// <summary>
        /// the real text/ actual text to be filled in the string, this will be converted to display text, using the actual formatting.
        /// </summary>
        public string RealText { get; set; }

        /// <summary>
        /// Doesn't supports special formatting, for example Date Time special formatting.
        /// </summary>
        /// <returns>string filled with display characters as many times, as many length of <paramref name="realText">actual text</paramref></returns>
        private static string GetDisplayText(string realText)
        {
            // Null and empty both mask to an empty string.
            if (string.IsNullOrEmpty(realText))
            {
                return string.Empty;
            }

            // A value made only of asterisks is returned as is, since it is already a mask.
            if (_regAllAsterisk.IsMatch(realText))
            {
                return realText;
            }

            // One dash per character, e.g. "abc12" becomes "-----".
            return string.Empty.PadLeft(realText.Length, DisplayCharacter);
        }
    }
}
