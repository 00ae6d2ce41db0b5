/*
 * Turns an SROConnectionMode into text for a binding. Convert hands a boxed mode to the static
 * ConvertConnectionModeToString, which other code can call directly, and gives an empty string for
 * anything else.
 */
namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Windows.Data;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// Shows a single radio operation device's connection mode.
    /// </summary>
    public class ConnectionModeToStringConverter : IValueConverter
    {
        public static string ConvertConnectionModeToString(SROConnectionMode connectionMode)
        {
            return connectionMode.ToString();
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value, or one of another type such as a string, fails the pattern and gives
            // an empty string instead of an exception.
            return value is SROConnectionMode connectionMode ? ConvertConnectionModeToString(connectionMode) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
