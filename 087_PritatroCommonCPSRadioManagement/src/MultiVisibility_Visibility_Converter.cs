/*
 * Combines several bound values into one Visibility. The parameter string selects AND, where every
 * value must be Visible, or OR, where any one suffices. Any other parameter, or none, falls back
 * to AND. A value counts as visible only if it is a Visibility equal to Visible, so Hidden,
 * Collapsed, null and non-Visibility values all count as not visible.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{   
    public class MultiVisibility_Visibility_Converter:IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
        {
            string opearator = parameter as string;
            if (opearator != null)
            {
                switch (opearator)
                {
                    case "AND":
                        return CalculateAnd(values);
                    case "OR":
                        return CalculateOr(values);
                }
            }
            // Operator strings other than the exact, case-sensitive "AND" and "OR" land here and
            // use AND.
            return CalculateAnd(values);
   
        }

        private object CalculateAnd(object[] values)
        {
            // With an empty values array, All returns true, so AND yields Visible. Any returns
            // false, so OR yields Collapsed.
            return (values.All(f => IsVisible(f))) ? Visibility.Visible : Visibility.Collapsed;
        }

        private object CalculateOr(object[] values)
        {
            return (values.Any(f => IsVisible(f))) ? Visibility.Visible : Visibility.Collapsed;
        }

        private bool IsVisible(object obj)
        {
            if (!(obj is Visibility))
            {
                return false;
            }
            switch ((Visibility)obj)
            {
                case Visibility.Visible:
                    return true;
                default:
                    return false;
            }
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
