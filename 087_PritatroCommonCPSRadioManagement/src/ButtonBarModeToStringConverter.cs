/*
 * Translates ButtonBarModeEnum values to display strings and back for WPF bindings, passing both
 * directions to the ButtonBarModeConverter lookup in Enum2ResourceString.
 */
namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Windows.Data;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;

    public class ButtonBarModeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed straight to ButtonBarModeEnum, so a null or differently typed
            // value throws rather than falling back.
            return Enum2ResourceString.ButtonBarModeConverter.GetResouce((ButtonBarModeEnum)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Enum2ResourceString.ButtonBarModeConverter.GetQueryType(value.ToString());
        }
    }
}
