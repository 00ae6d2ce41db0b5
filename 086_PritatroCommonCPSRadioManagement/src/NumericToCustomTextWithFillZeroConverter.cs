/*
 * Turns a numeric field into display text. Index 0 is the field, index 1 its value text and index
 * 2 a type descriptor. When the field's current value maps to a non-null label in its custom-value
 * map, the result is "key - label". Otherwise GetFillZeroString pads or cuts the decimal part of
 * the value text to a digit count taken from the descriptor, and groups the integer part with the
 * culture's "n" format. Unset or NullField input gives null.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;
 
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    [DebuggerStepThrough]
    internal class NumericToCustomTextWithFillZeroConverter : IMultiValueConverter
    {
        /// <summary>
        /// Returns count '0' characters; zero or a negative count gives an empty string.
        /// </summary>
        private string GenerateZeroString(int count)
        {
            StringBuilder tempStr = new StringBuilder();
            for(int i = 0; i < count; i++)
            {
                tempStr.Append("0");
            }
            return tempStr.ToString();
        }
 
        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[1] == DependencyProperty.UnsetValue || values[0] is NullField)
            {
                return null;
            }
            var value = values[0];
            var numericField = value as INumericEdit;
            if (numericField == null)
            {
                return GetFillZeroString(values);
            }
            // The entry is matched on the field's current Value; an entry whose Value is null
            // falls back to the padded text.
            var customValueMapItem =
                numericField.CustomValueChoiceMap.FirstOrDefault(x => x.Key == numericField.Value);
            if (customValueMapItem.Value == null)
            {
                return GetFillZeroString(values);
            }
            var value2 = customValueMapItem.Key.ToString(CultureInfo.CurrentCulture);
            // Example: key 5 with label "Low" gives "5 - Low".
            return string.Format(CultureInfo.CurrentCulture, "{0} - {1}", value2, customValueMapItem.Value);
        }
 
        private Object GetFillZeroString(Object[] values)
        {
            string returnStr = string.Empty;
            // Without a descriptor the value text is returned unchanged.
            if (values[2] == null)
            {
                return values[1];
            }
            //{Double}{12.0}
            var tempArray = values[2].ToString().Split(new char[] { ':', '.' });
            // The descriptor must split on ':' and '.' into exactly three parts and contain
            // lowercase "double". The third part, with trailing '}' trimmed, is the decimal count:
            // "{double:x.2}" splits into "{double", "x" and "2}", giving 2.
            if (tempArray.Length != 3 || !values[2].ToString().Contains("double"))
            {
                return values[1];
            }
            var coreStr = values[1].ToString();
            // A leading separator, as in ".5", becomes "0.5" so the integer part can be parsed.
            if (coreStr.StartsWith(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, StringComparison.Ordinal))
            {
                coreStr = "0" + coreStr;
            }
            var fillZeroLength = Int32.Parse(tempArray[2].TrimEnd('}'), CultureInfo.CurrentCulture);
            // The integer part must be a plain Int32 without group separators, or Int32.Parse
            // throws.
            var tempStrArray = coreStr.Split(new string[] { NumberFormatInfo.CurrentInfo.NumberDecimalSeparator }, StringSplitOptions.None);
            if (tempStrArray.Length == 1)//only integer part
            {
                // Integer only, under en-US: "1234" with 2 places formats as "1,234.00", is cut at
                // "." to "1,234", and gets "." and "00" appended, giving "1,234.00".
                return string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}", Int32.Parse(coreStr, CultureInfo.CurrentCulture).ToString("n", CultureInfo.CurrentCulture).Split(new string[] { NumberFormatInfo.CurrentInfo.NumberDecimalSeparator }, StringSplitOptions.RemoveEmptyEntries)[0], NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, GenerateZeroString(fillZeroLength));
            }
            else
            {
                // A longer fraction is truncated, not rounded: "1234.5678" with 2 places gives
                // "1,234.56".
                if (tempStrArray[1].Length >= fillZeroLength)
                {
                    return string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}", Int32.Parse(tempStrArray[0], CultureInfo.CurrentCulture).ToString("n", CultureInfo.CurrentCulture).Split(new string[] { NumberFormatInfo.CurrentInfo.NumberDecimalSeparator }, StringSplitOptions.RemoveEmptyEntries)[0], NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, tempStrArray[1].Substring(0, fillZeroLength));
                }
                else
                {
                    // A shorter fraction is padded: "1234.5" with 3 places gives "1,234.500".
                    return string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}{3}",
                        Int32.Parse(tempStrArray[0], CultureInfo.CurrentCulture).ToString("n", CultureInfo.CurrentCulture).Split(
                 new string[] { NumberFormatInfo.CurrentInfo.NumberDecimalSeparator }, StringSplitOptions.RemoveEmptyEntries)[0], NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, tempStrArray[1], GenerateZeroString(fillZeroLength - tempStrArray[1].Length));
                }
            }
        }
 
        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">The target types.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        /// <exception cref="System.NotImplementedException"></exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
