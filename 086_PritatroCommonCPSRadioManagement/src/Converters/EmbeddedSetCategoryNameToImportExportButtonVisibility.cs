/*
 * Turns an embedded set category name into the visibility of its import/export button: Visible
 * when the value's text matches a whitelist entry, otherwise Collapsed; conversion works in one
 * direction only.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls.Converters
{
    public class EmbeddedSetCategoryNameToImportExportButtonVisibility : System.Windows.Data.IValueConverter
    {
        public string[] WhiteList = { "TalkGroupIDMapping", "SubscriberIDMapping" };
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Matching is exact and case-sensitive, and a null value gives Collapsed.
            return value != null && WhiteList.Contains(value.ToString()) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
