using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;
 
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    [DebuggerStepThrough]
    internal class ViewCacheFieldsToPrecentageConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Slots 0 to 2 must be ints once slot 0 is set; an unset total yields 0%.
            if (values[0] == DependencyProperty.UnsetValue)
            {
                return 0.0;
            }
            var totalRecords = (int)values[0];
            var overallProcessedRecords = (int)values[1];
            var status = (int)values[2];
            var errorMessage = values[3] as string;
            // A zero total returns 0 and avoids dividing by zero.
            if(totalRecords == 0)
            {
                return 0.0;
            }
            // Status 1 and 3 through 6 show real progress, e.g. 25 of 200 gives 12.5.
            if (status == 1 || (status >= 3 && status <= 6))
            {
                // Decimal division keeps the fraction that integer division would drop.
                return	(double)((decimal)overallProcessedRecords / (decimal)totalRecords * 100);
            }
            // Other statuses show full when no error text is present, and real progress when there
            // is an error.
            if (String.IsNullOrEmpty(errorMessage))
            {
                return 100.0;
            }
            else
            {
                return (double)((decimal)overallProcessedRecords / (decimal)totalRecords * 100);
            }
        }
 
        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">The target types.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        /// <exception cref="System.NotImplementedException"></exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
