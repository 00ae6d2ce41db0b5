/*
 * Turns an Operator enum into its resource display string and turns that string back into an
 * Operator, handing both directions to DataMiningOperatorConverter.
 */
using System;
using System.Windows.Data;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    public class OperatorToStringConverter : IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertorExtensions.Enum2ResourceString.DataMiningOperatorConverter.GetResouce((Operator)value);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The incoming value's ToString text is the key used to look up the Operator.
            return ConvertorExtensions.Enum2ResourceString.DataMiningOperatorConverter.GetOperator(value.ToString());
        }

        #endregion
    }
}
