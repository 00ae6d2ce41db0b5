namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// Class to convert decimal value to custom text for match criteria
    /// </summary>
    internal class NumericToCustomTextConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert Method
        /// </summary>
        /// <param name="values">@param name="values"></param>
        /// <param name="targetType">@param name="targetType"></param>
        /// <param name="parameter">@param name="parameter"></param>
        /// <param name="culture">@param name="culture"></param>
        /// <returns>returns the object</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] is the field and values[1] is its current value as a boxed decimal. A
            // missing field or a NullField yields null, not text.
            var customValueField = values[0] as INumericEdit;
            if (customValueField == null || customValueField is NullField)
            {
                return null;
            }

            // When no key matches, FirstOrDefault returns a default pair whose Value is null.
            // Unboxing values[1] throws if it is not a decimal.
            var custompair = customValueField.CustomValueChoiceMap.FirstOrDefault(x => x.Key == (decimal)values[1]);

            // A value with no custom choice shows empty text.
            if (custompair.Value == null)
            {
                return string.Empty;
            }

            string displayText;
            string isHex = parameter as string;
            String value = custompair.Key.ToString(CultureInfo.CurrentCulture);
            // "Hex" and "Oct" select base 16 and base 8. Any other parameter keeps decimal in the
            // current culture. The int cast drops any fraction.
            if (isHex != null)
            {
                if (isHex.Equals("Hex"))
                {
                    value = System.Convert.ToString((int)custompair.Key, 16);
                }
                else if (isHex.Equals("Oct"))
                {
                    value = System.Convert.ToString((int)custompair.Key, 8);
                }
            }

            // Key 255 with "Hex" gives "FF - text". Key 8 with "Oct" gives "10 - text".
            displayText = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", value.ToUpperInvariant(), custompair.Value);

            return displayText;
        }

        /// <summary>
        /// Convert Back Method
        /// </summary>
        /// <param name="value">@param name="value"></param>
        /// <param name="targetTypes">@param name="targetTypes"></param>
        /// <param name="culture">@param name="culture"></param>
        /// <param name="parameter">@param name="parameter"></param>
        /// <returns>returns value of type object</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
