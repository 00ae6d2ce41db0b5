/*
 * Turns a DataMiningQueryType into its resource display string and back, handing both directions
 * to DataMiningQueryTypeConverter. ConvertBack looks up the value's ToString text.
 */
using System;
using System.Windows.Data;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    public class QueryTypeToStringConverter : IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is cast directly, so the source must be a boxed DataMiningQueryType.
            return ConvertorExtensions.Enum2ResourceString.DataMiningQueryTypeConverter.GetResouce((DataMiningQueryType)value);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertorExtensions.Enum2ResourceString.DataMiningQueryTypeConverter.GetQueryType(value.ToString());
        }

        #endregion
    }
}
