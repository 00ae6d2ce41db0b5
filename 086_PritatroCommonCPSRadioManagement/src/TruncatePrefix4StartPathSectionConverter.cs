/*
 * Applies the same marker handling as TruncatePathStringConverter but with no length limit. When
 * the string contains the marker, as many leading characters as the marker has are removed. Null
 * or non-string values give an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class TruncatePrefix4StartPathSectionConverter : IValueConverter
    {
        #region IValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var str = value as string;
            string mode = "@_P$r%ef#i~x";
            // An empty string passes through unchanged here, which gives the same result as the
            // other converter.
            if (null != str)
            {
                if (str.Contains(mode))
                {
                    str = str.Substring(mode.Length, str.Length - mode.Length);
                }
            }
            else
            {
                str = String.Empty;
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is one-way only.
            throw new NotSupportedException();
        }

        #endregion
    }
}
