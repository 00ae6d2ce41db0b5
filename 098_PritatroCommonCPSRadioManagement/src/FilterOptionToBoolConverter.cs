/*
 * Links a FilterOption to checkable controls. Each control's ConverterParameter names one option,
 * and the control is checked when the enum's text equals that name.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    internal class FilterOptionToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For example, FilterOption.Features with parameter "Features" gives true, and with
            // "Radios" gives false.
            return (value.ToString() == (string)parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unchecking yields null, so only the control being checked supplies a new option.
            if (!(bool)value)
            {
                return null;
            }

            switch ((string)parameter)
            {
                case "Radios":
                    return RadioLicense.FilterOption.Radios;
                    
                case "Features":
                    return RadioLicense.FilterOption.Features;

                default:
                    return null;
            }
        }
    }
}
