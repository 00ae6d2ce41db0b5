using System;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    /// <summary>
    /// Converter class to get the edit mark for table cell.
    /// </summary>
    public class EditCharacterConverter : IValueConverter
    {
        /// <summary>
        /// Convert.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Culture.</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // For any parameter other than A, B or C, the pattern stays empty, which matches any
            // text, so the mark is always shown.
            string regExp = string.Empty;
            // Up to 16 characters from this set; the slashes inside the class are literal
            // characters, not separators.
            String regForUCS2WithFlag = @"^[0-9A-Za-z\s*#/$/!/@/`/~/%/^/&/*/,/./:/'/</>/-/;/_/+/=/|/\\////{{/}}/((/))/?/""/\]/\[/]{0,16}$";
            switch (parameter.ToString())
            {
                case "A":
                    // Up to 20 letters, digits, whitespace or listed symbols; an empty string
                    // matches too and gets the mark.
                    regExp = @"^[0-9A-Za-z\s*/#/$/&/%/*/ /\-/+///]{0,20}$";
                    break;
                case "B":
                    regExp = regForUCS2WithFlag;
                    break;
                case "C":
                    // Mode C marks any value except null and a single NUL character, with no
                    // pattern check.
                    if (value != null && value.ToString() != "\0")
                    {
                        return "*";
                    }
                    else
                    {
                        return string.Empty;
                    }
            }

            // The pattern is rebuilt on every call; a null value gets no mark.
            Regex reg = new Regex(regExp); 
            // A match returns "*" as the edit mark, and no match returns an empty string.
            if (value != null && reg.IsMatch(value.ToString()))
            {
                return "*";
            }
            else
            {
                return string.Empty;
            }
            
        }

        /// <summary>
        /// ConvertBack.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
