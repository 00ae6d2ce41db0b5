/*
 * Maps a RadioFeatureStatus to display text by looking up the resource whose key is the member's
 * name. Other values give an empty string, and bindings must be one-way because converting back
 * throws.
 */
namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Windows.Data;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Shows a radio's extended feature status through the resource named after the status.
    /// </summary>
    public class ExtendedFeatureStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is RadioFeatureStatus status))
            {
                return string.Empty;
            }

            // When no resource has that name, GetString returns null, which falls back to an empty
            // string.
            return Resources.ResourceManager.GetString(status.ToString()) ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
