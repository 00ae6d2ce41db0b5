/*
 * Shows a RegionName through the ToResourceString extension and gives an empty string for null or
 * other types. It serves one-way bindings only, as converting back throws.
 */
namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Windows.Data;
    using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Shows a RegionName as its resource text.
    /// </summary>
    public class RegionToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value fails the pattern match.
            return value is RegionName region ? region.ToResourceString() : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
