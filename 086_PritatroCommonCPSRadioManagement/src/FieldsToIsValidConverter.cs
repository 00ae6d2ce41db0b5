using System;
using System.Globalization;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Joins the validity of several fields: the values come in pairs, IsVisible then IsValid, one
    /// pair per field. The result is false if a visible field reads IsValid false; hidden fields
    /// don't count.
    /// </summary>
    public class FieldsToIsValidConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            for (int i = 0; i + 1 < values.Length; i += 2)
            {
                bool hidden = values[i] is bool visible && !visible;
                if (!hidden && values[i + 1] is bool valid && !valid)
                {
                    return false;
                }
            }

            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
