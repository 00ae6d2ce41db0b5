/*
 * Maps SACDeviceType values to the integers 0 to 4 and back; the two switches must stay exact
 * inverses, or a value written through ConvertBack would not read back as the same member.
 */
namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Windows.Data;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    public class SACDeviceTypeToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The order here sets the numbering, so reordering the cases shifts every index the
            // binding target sees; an unlisted member raises NotImplementedException.
            switch ((SACDeviceType)value)
            {
                case SACDeviceType.MotSolutionsRadio:
                    return 0;
                case SACDeviceType.RDAC:
                    return 1;
                case SACDeviceType.RNC_CCGW:
                    return 2;
                case SACDeviceType.Controller:
                    return 3;
                case SACDeviceType.NonRDAC:
                    return 4;
                default:
                    throw new NotImplementedException("error");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed int, because casting a boxed long or a string throws; 3
            // returns Controller, and 5 or any negative number throws NotImplementedException.
            switch ((int)value)
            {
                case 0:
                    return SACDeviceType.MotSolutionsRadio;
                case 1:
                    return SACDeviceType.RDAC;
                case 2:
                    return SACDeviceType.RNC_CCGW;
                case 3:
                    return SACDeviceType.Controller;
                case 4:
                    return SACDeviceType.NonRDAC;
                default:
                    throw new NotImplementedException("error");
            }
        }
    }
}
