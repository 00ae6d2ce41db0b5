/*
 * Wraps bound text in a HiddenValueInfo that holds it as RealText, and unwraps it on the way back.
 * A null value gives a wrapper with null RealText, and ConvertBack returns null for anything that
 * isn't a HiddenValueInfo.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;
 
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    [DebuggerStepThrough]
    internal class TextToHiddenValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var hiddenValueInfo = new HiddenValueInfo();
            // Non-string values are stored through ToString: an int 42 becomes "42", so
            // ConvertBack yields a string, not the original type.
            hiddenValueInfo.RealText = value != null ? value.ToString() : null;
            return hiddenValueInfo;
        }
 
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var hiddenValueInfo = value as HiddenValueInfo;
            return hiddenValueInfo?.RealText;
        }
    }
}
