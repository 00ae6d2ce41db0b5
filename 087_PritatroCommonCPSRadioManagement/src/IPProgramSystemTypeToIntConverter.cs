/*
 * Maps IPProgramSystemType values to the integers 0, 1 and 2 and back; the two switches are exact
 * inverses, so a round trip returns the original member.
 */
namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Windows.Data;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    public class IPProgramSystemTypeToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any member without a case here raises NotImplementedException instead of producing a
            // number, and a null value fails at the unboxing cast.
            switch ((IPProgramSystemType)value)
            {
                case IPProgramSystemType.ConventionalWake:
                    return 0;
                case IPProgramSystemType.Capacity_Max:
                    return 1;
                case IPProgramSystemType.Tait_MPT:
                    return 2;
                default:
                    throw new NotImplementedException("error");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed int; for example, 1 returns the second member, while 3 or
            // a negative number throws.
            switch ((int)value)
            {
                case 0:
                    return IPProgramSystemType.ConventionalWake;
                case 1:
                    return IPProgramSystemType.Capacity_Max;
                case 2:
                    return IPProgramSystemType.Tait_MPT;
                default:
                    throw new NotImplementedException("error");
            }
        }
    }
}
