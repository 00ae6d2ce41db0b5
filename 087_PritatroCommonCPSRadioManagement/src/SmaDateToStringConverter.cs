/*
 * Turns an SMA number into the date string produced by SMAConverter. The number may come as a byte
 * or as text parsed with the invariant culture, and unusable input gives an empty string.
 */
namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using CommonUtility;

    /// <summary>
    /// Shows an SMA quarter number (a byte, or its text) as the date it stands for.
    /// </summary>
    public class SmaDateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte smaNumber;
            if (value is byte number)
            {
                smaNumber = number;
            }
            else if (!byte.TryParse(value as string, NumberStyles.Integer, CultureInfo.InvariantCulture, out smaNumber))
            {
                // Reached for null, for other types such as a boxed int 5 (not a byte, and not a
                // string), and for text out of byte range such as "256" or "-1".
                return string.Empty;
            }

            return new SMAConverter().ConvertNumberToDateTimeString(smaNumber);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
