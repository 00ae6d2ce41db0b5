/*
 * Maps a DBUpgradeStatus to the path of a notification icon in the icons assembly: Finished gives
 * the success icon, Failed the error icon, and any other status the information icon.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Status to image source converter
    /// </summary>
    public class DBUpgradeStatusToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed directly, so a value that is not a DBUpgradeStatus throws
            // instead of falling to the default icon.
            DBUpgradeStatus status = (DBUpgradeStatus)value;
            const string basePath = "/Pritatro.CommonCPS.RadioManagement.Icons;component/";
            const string errorPath = "notification_error.png";
            const string informationPath = "notification_information.png";
            const string successPath = "notification_success.png";
            switch (status)
            {
                case DBUpgradeStatus.Finished:
                    return basePath + successPath;
                case DBUpgradeStatus.Failed:
                    return basePath + errorPath;
                default:
                    return basePath + informationPath;
            }
        }

        /// <summary>
        /// Throws, so the converter supports one-way bindings only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
