/*
 * Turns UIJobStatus values into localized text through the ToResourceString extension, and parses
 * text back into UIJobStatus.
 */
namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Windows.Data;
    using ConvertorExtensions;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    public class JobStatusToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null status is shown as blank text rather than throwing.
            if (value == null)
            {
                return string.Empty;
            }
            return ((UIJobStatus)value).ToResourceString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            UIJobStatus result;
            // Parsing ignores case, and a non-string value becomes null, which fails to parse; on
            // failure an empty string is returned instead of a UIJobStatus.
            if (Enum.TryParse(value as string, true, out result))
            {
                return result;
            }
            return string.Empty;
        }
    }
}
