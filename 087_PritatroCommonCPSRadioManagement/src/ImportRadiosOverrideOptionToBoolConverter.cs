using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.Global;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    /// <summary>
    /// Converter to get Override Option 
    /// </summary>
    public class ImportRadiosOverrideOptionToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Converts the independent value to Override Option 
        /// </summary> 
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value unchecks every button instead of throwing.
            if (value == null)
            {
                return false;
            }

            return value.ToString() == (string)parameter;
        }

        /// <summary>
        /// Converts the Override Option to independent value
        /// </summary> 
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // A false value writes nothing back, so only the checked button writes its option.
            if (value is bool isChecked && !isChecked)
                return Binding.DoNothing;
            switch ((string)parameter)
            {
                case "Overwrite_Always":
                    return OverwriteOption.Overwrite_Always;

                case "Overwrite_FlashCode_NOChange":
                    return OverwriteOption.Overwrite_FlashCode_NOChange; 

                case "Overwrite_Never":
                    return OverwriteOption.Overwrite_Never;

                default:
                    // Unknown parameters write back null.
                    return null;
            }
        }

    }
}
