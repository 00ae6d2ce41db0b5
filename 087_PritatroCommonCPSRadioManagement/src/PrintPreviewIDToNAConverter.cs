namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Windows.Data;
    using Pritatro.CommonCPS.ResourceRepository;

    /// <summary>
    /// Prints an identifier (radio ID, CAI) as text in the print preview; a radio without one
    /// shows N/A.
    /// </summary>
    public class PrintPreviewIDToNAConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            string text = value == null ? null : value.ToString();
            return string.IsNullOrEmpty(text) ? Resources.NA : text;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only, as the print preview shows the text.
            return null;
        }
    }
}
