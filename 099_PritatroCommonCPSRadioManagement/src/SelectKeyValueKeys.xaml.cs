/*
 * Drives a grid of records that each have a "Selected" cell, and a header check box bound to the
 * three-state IsSelectAll. Clicking the header writes its state into every record's Selected cell.
 * Editing one row's check box works out whether IsSelectAll is true, false or null (mixed). Any
 * change to the record collection clears every selection, sets the header to false and runs the
 * DataContext's SelectedAllCheckChangedCommand, which is found by reflection, with that false
 * value.
 */
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    /// <summary>
    /// Interaction logic for SelectKeyValueKeysView.xaml
    /// </summary>
    public partial class SelectKeyValueKeysView
    {
        /// <summary>
        /// Declared as bool? so the header can show a mixed state as null; it starts as false.
        /// </summary>
        public static readonly DependencyProperty IsSelectAllProperty = DependencyProperty.Register("IsSelectAll",
            typeof(bool?), typeof(SelectKeyValueKeysView), new FrameworkPropertyMetadata(false));

        public SelectKeyValueKeysView()
        {
            InitializeComponent();
            // dgrKeys only exists after InitializeComponent, so the handler is attached here.
            dgrKeys.Records.CollectionChanged += Records_CollectionChanged;
        }

        public bool? IsSelectAll
        {
            get { return (bool?)GetValue(IsSelectAllProperty); }
            set { SetValue(IsSelectAllProperty, value); }
        }

        private void HeaderCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // With no active record, XamCheckEditor_ValueChanged returns early for every cell
            // written by the loop below, so these bulk writes do not recompute IsSelectAll one row
            // at a time.
            dgrKeys.ActiveRecord = null;

            // A mixed (null) header state counts as checked.
            bool check = (sender as System.Windows.Controls.CheckBox).IsChecked.GetValueOrDefault(true);

            foreach (Record record in dgrKeys.Records)
            {
                var dataRecord = record as DataRecord;
                dataRecord.SetCellValue(dataRecord.FieldLayout.Fields["Selected"], check);
            }
        }

        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Clear all records' selected state
            foreach (Record record in dgrKeys.Records)
            {
                var dataRecord = record as DataRecord;
                dataRecord.SetCellValue(dataRecord.FieldLayout.Fields["Selected"], false);
            }

            // UnSelect Header
            IsSelectAll = false;

            // If do not reset, DataPresenter will be a bug when selcted row on Tier 2 UI.
            (DataContext.GetType().GetProperty("SelectedAllCheckChangedCommand").GetValue(DataContext) as ICommand).Execute(IsSelectAll);
        }

        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var checkEditor = sender as XamCheckEditor;
            var editingDataRecord = checkEditor.DataContext as DataRecord;

            // Sometime the event is firing when the app initially rendered, the ActiveCell's Record is not populated
            if (!editingDataRecord.IsActive)
            {
                return;
            }

            // The edited box's new value is the first guess for the header state.
            bool? isSelectAll = bool.Parse(e.NewValue.ToString());

            // Parse records to determine isSelectAll true, false or indeterminate
            foreach (Record record in dgrKeys.Records)
            {
                var dataRecord = record as DataRecord;
                if (dataRecord is HeaderRecord)
                {
                    continue;
                }

                bool isSelected = bool.Parse(dataRecord.GetCellValue(dataRecord.FieldLayout.Fields["Selected"]).ToString());

                // The edited record is skipped because its cell may not hold the new value yet.
                // Example: the edited row becomes true while the others are true, true, so the
                // header stays true; if one of them is false, the header becomes null.
                if (isSelectAll != isSelected && dataRecord != editingDataRecord)
                {
                    isSelectAll = null;
                    break;
                }
            }

            // Stays true or false only when every row other than the header matches the edited
            // value.
            IsSelectAll = isSelectAll;
        }
    }
}
