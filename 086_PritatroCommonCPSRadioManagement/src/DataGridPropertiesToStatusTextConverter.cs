/*
 * Builds the grid's status-bar text from a multi-binding. Index 0 holds the row count, 3 the
 * column count, 4 the selected-column count and 5 a selection holder whose selected data items are
 * counted. Indexes 1 and 2 are not read. The resource format receives the selected count first and
 * the total second. ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Threading;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Resources = Pritatro.CommonCPS.ResourceRepository.Resources;
 
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    class DataGridPropertiesToStatusTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            int rows = (int)values[0];
            int selectedRecords = (values[5] as DataPresenterBase.SelectedItemHolder).GetDataItemsFromSelectedCellsOrRecords<UIModelBase>().Count();
            int columns = (int)values[3];
            // These unboxing casts throw if a binding delivers null or
            // DependencyProperty.UnsetValue.
            int selectedColumns = (int)values[4];
            // A negative selected-column count falls back to the selected-record count, and a negative column
            // count falls back to the row count.
            return (string.Format(CultureInfo.CurrentCulture, Resources.RMC_RMDatagrid_StatusBarText, selectedColumns >= 0 ? selectedColumns : selectedRecords, columns >= 0 ? columns : rows));
        }
 
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
