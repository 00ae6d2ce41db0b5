using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Resources = Pritatro.CommonCPS.ResourceRepository.Resources;
 
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    [DebuggerStepThrough]
    internal class ViewCacheFieldsToProgressBarTextConverter : IMultiValueConverter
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
            // An unset total shows an empty text.
            if (values[0] == DependencyProperty.UnsetValue)
            {
                return string.Empty;
            }
 
            var errorMessage = values[3];
            // A non-empty error text replaces the progress text.
            if(values[3] != null && !String.IsNullOrEmpty(errorMessage.ToString()))
            {
                return errorMessage;
            }
            var totalRecords = (int)values[0];
            var overallProcessedRecords = (int)values[1];
            var remainTime = (TimeSpan?)values[2];
            // Remaining time is rounded to whole seconds, with null shown as 0, e.g. 12.6 s gives
            // 13; slots 0 and 1 must be ints.
            return string.Format(CultureInfo.CurrentCulture, Resources.RMC_RMDatagrid_ProgressBarText, overallProcessedRecords, totalRecords, remainTime == null ? 0 : System.Convert.ToInt32(remainTime.Value.TotalSeconds));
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
