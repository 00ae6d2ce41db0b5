/*
 * Shows an element only once an upgrade has ended, whether Finished or Failed; any other
 * DBUpgradeStatus returns Hidden, which keeps the element's layout space.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Status to visiblity converter
    /// </summary>
    public class DBUpgradeStatusToVisiablityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch ((DBUpgradeStatus)value)
            {
                case DBUpgradeStatus.Failed:
                case DBUpgradeStatus.Finished:
                    return Visibility.Visible;
                default:
                    return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Throws, so bindings using this converter must not write back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
