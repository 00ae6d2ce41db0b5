using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    /// <summary>
    /// Converter to get Scheduled Job Type 
    /// </summary>
    public class ScheduledJobTypeToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Converts the independent value to Type 
        /// </summary> 
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must equal the job type's text as shown; a null value throws.
            return value.ToString() == (string)parameter;
        }

        /// <summary>
        /// Converts the Scheduled Job Type to independent value
        /// </summary> 
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // A false value writes nothing back, so only the checked button writes its type.
            if (value is bool isChecked && !isChecked)
                return Binding.DoNothing;
            switch ((string)parameter)
            {
                case "Read":
                    return ScheduledJobType.Read;

                case "Switchover":
                    return ScheduledJobType.Switchover;

                case "Write":
                    return ScheduledJobType.Write;

                case "FactoryReset":
                    return ScheduledJobType.FactoryReset;

                default:
                    // Unknown parameters write back null.
                    return null;
            }
        }

    }
}
