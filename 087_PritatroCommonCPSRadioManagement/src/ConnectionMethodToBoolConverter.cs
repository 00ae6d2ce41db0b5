/*
 * Lets several radio buttons share one TransportPreference binding. Each button passes an option
 * name as its parameter and shows as checked when the bound value's text equals that name. A
 * button writes its matching enum value back only when it becomes checked.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    public class ConnectionMethodToBoolConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws here. The parameter must be a string; otherwise the cast throws.
            return value.ToString() == (string)parameter;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unchecking returns DoNothing, so a button losing its check leaves the source
            // unchanged and the newly checked button sets the value.
            if (!(bool)value)
            {
                return Binding.DoNothing;
            }

            switch ((string)parameter)
            {
                case "OTA":
                    return TransportPreference.OTA;

                case "RRP":
                    return TransportPreference.RRP;

                case "Wired":
                    return TransportPreference.Wired;

                case "WiredOrOTA":
                    return TransportPreference.WiredOrOTA;

                default:
                    return Binding.DoNothing;
            }
        }

        #endregion
    }
}
