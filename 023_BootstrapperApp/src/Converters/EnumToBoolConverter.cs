/*
 * Maps an enum to a bool by testing whether the value has the parameter's flags, so a zero
 * parameter always gives true.
 */
using System;
using System.Windows.Data;

namespace BootstrapperApp.Converters;

public class EnumToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        => ((Enum)value).HasFlag((Enum)parameter);

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Unchecking leaves the bound source unchanged.
        return value.Equals(true) ? parameter : Binding.DoNothing;
    }
}
