/*
 * Maps a LinkType to a fixed integer index and back for WPF bindings: Expected, Actual and
 * Expected_Actual pair with 0, 1 and 2 in both directions, and any value outside these three
 * throws.
 */
using System;
using System.Windows.Data;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    public class LinkTypeToIntConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null source passes through as null, so an unset binding gives no index instead of
            // reaching the cast.
            if (value == null)
            {
                return null;
            }
            // The cast expects a boxed LinkType; a value of another type fails here.
            switch ((LinkType)value)
            {
                case LinkType.Expected:
                    return 0;
                case LinkType.Actual:
                    return 1;
                case LinkType.Expected_Actual:
                    return 2;
                default:
                    throw new NotImplementedException("error");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This is the inverse of Convert. For example, index 1 gives LinkType.Actual, and any
            // int other than 0, 1 or 2 throws.
            switch ((int)value)
            {
                case 0:
                    return LinkType.Expected;
                case 1:
                    return LinkType.Actual;
                case 2:
                    return LinkType.Expected_Actual;
                default:
                    throw new NotImplementedException("error");
            }
        }

        #endregion
    }
}
