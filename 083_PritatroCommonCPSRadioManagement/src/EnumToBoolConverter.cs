using System;
using System.Globalization;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Radio-button converter: checked when the bound enum equals the parameter; checking a button
    /// writes its parameter back, unchecking writes nothing.
    /// </summary>
    public class EnumToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, true) ? parameter : Binding.DoNothing;
        }
    }
}
