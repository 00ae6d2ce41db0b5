using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Turns the IsVisible values of a group of fields into the group's visibility: Collapsed when
    /// every value is false, otherwise Visible. A value that is not a bool, such as an unset
    /// binding, keeps the group visible; with no values at all the group is Collapsed.
    /// </summary>
    public class MultiFieldsIsVisibleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool allInvisible = values.All(v => v is bool && !(bool)v);
            return allInvisible ? Visibility.Collapsed : Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
