using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    /// <summary>
    /// Converter to get Spell Check Filter Option 
    /// </summary>
    public class SpellCheckResultsStringToFilterOptionConverter : IValueConverter
    {
        /// <summary>
        /// Converts the independent value to Filter Option 
        /// </summary> 
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Compares the value's text with the option that the parameter label names, or with the
            // parameter itself when it names no option; a null value throws here.
            object option = ConvertBack(true, targetType, parameter, culture);
            return value.ToString() == (option != null ? option.ToString() : (string)parameter);
        }

        /// <summary>
        /// Converts the Filter Option to independent value
        /// </summary> 
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An unchecked radio button sends false; returning null keeps only the checked button
            // writing back.
            if (!(bool)value)
            {
                return null;
            }

            switch ((string)parameter)
            {
                case "All":
                    return SpellCheckResultsFilterOption.All;

                // The parameter names are plural while the enum members are singular; keep these
                // labels in step with the XAML.
                case "Errors":
                    return SpellCheckResultsFilterOption.Error;

                case "Warnings":
                    return SpellCheckResultsFilterOption.Warning;

                default:
                    return null;
            }
        }

    }
}
