/*
 * Shortens a path string for display by keeping its start and end around an ellipsis. A string
 * that contains the marker is never shortened: it loses as many leading characters as the marker
 * has, and the rest is returned whole.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class TruncatePathStringConverter : IValueConverter
    {
        #region IValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The limit is 20 by default or the parameter when one is given. The app setting
            // overrides both when it parses to an integer above 4.
            Int32 maxChars = 20;

            if (parameter == null)
            {
                maxChars = 20;
            }
            else
            {
                // A parameter that cannot be converted to an integer makes Convert.ToInt32 throw.
                maxChars = System.Convert.ToInt32(parameter);
            }

            var strMaxLenth = System.Configuration.ConfigurationManager.AppSettings["RMNavigatorPathDislayStringMaxLenth"];
            if (strMaxLenth != null)
            {
                int numMaxLenth;
                var isInt = int.TryParse(strMaxLenth, out numMaxLenth);
                if (isInt && numMaxLenth > 4)
                {
                    maxChars = numMaxLenth;
                }
            }

            // A null value, a non-string value or an empty string yields an empty string.
            var str = value as string;
            string mode = "@_P$r%ef#i~x";
            if (!String.IsNullOrEmpty(str))
            {
                if (str.Contains(mode))
                {
                    str = str.Substring(mode.Length, str.Length - mode.Length);
                }
                else if (str.Length > maxChars)
                {
                    // For example, with maxChars 20 and a 30-character string, d is 19 and left is
                    // 9. The first 9 and last 10 characters are kept around the ellipsis, for 20
                    // characters in total.
                    var d = maxChars - 1;
                    var left = d / 2;
                    return str.Substring(0, left) + "…" + str.Substring(str.Length - (d - left));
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
            throw new NotSupportedException();
        }

        #endregion
    }
}
