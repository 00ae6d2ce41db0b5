/*
 * Code-behind for a grid of Bluetooth sensor files, with a Selected checkbox on each row and a
 * select-all box in the header. Clicking the header writes one value into every row. Reloading the
 * rows clears every selection and notifies the view model. Editing a row recomputes the
 * three-state IsSelectAll from all rows.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    /// <summary>
    /// Interaction logic for SelectBluetoothSensorFilesView.xaml
    /// </summary>
    public partial class SelectBluetoothSensorFilesView : UserControl
    {
        /// <summary>
        /// Nullable so the header can show an indeterminate state when rows disagree; the default
        /// is false.
        /// </summary>
        public static readonly DependencyProperty IsSelectAllProperty =
            DependencyProperty.Register("IsSelectAll", typeof(Nullable<bool>), typeof(SelectBluetoothSensorFilesView), new FrameworkPropertyMetadata(false));


        public SelectBluetoothSensorFilesView()
        {
            InitializeComponent();
            this.dgrBluetoothSensorFile.Records.CollectionChanged += Records_CollectionChanged;
        }


        public Nullable<bool> IsSelectAll
        {
            get { return (Nullable<bool>)GetValue(IsSelectAllProperty); }
            set
            {
                SetValue(IsSelectAllProperty, value);
            }
        }

        private void HeaderCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // With no active record, the row checkbox handler below returns early, so it does not
            // recompute the header state while every cell is being written.
            this.dgrBluetoothSensorFile.ActiveRecord = null;
            // An indeterminate header click is treated as select-all.
            bool finalSelect = (sender as CheckBox).IsChecked ?? true;
            foreach (Record record in this.dgrBluetoothSensorFile.Records)
            {
                DataRecord dataRecord = record as DataRecord;
                dataRecord.SetCellValue(dataRecord.FieldLayout.Fields["Selected"], finalSelect);
            }
        }

        void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Commits any pending cell edit before every row's Selected value is overwritten.
            this.dgrBluetoothSensorFile.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
            foreach (Record record in this.dgrBluetoothSensorFile.Records)
            {
                DataRecord dataRecord = record as DataRecord;
                dataRecord.SetCellValue(dataRecord.FieldLayout.Fields["Selected"], false);
            }
            // The view model's select-all command then runs with this false value.
            this.IsSelectAll = false;
            ((this.DataContext as SelectBluetoothSensorFilesViewModel).SelectedAllCheckChangedCommand).Execute(this.IsSelectAll);
        }

        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            XamCheckEditor uiSelector = sender as XamCheckEditor;
            DataRecord changedRecord = uiSelector.DataContext as DataRecord;
            if (!changedRecord.IsActive) return;
            // Starts from the edited row's new value. The loop compares it with every other data
            // row and drops to null on the first mismatch: a new value of true with another row
            // false gives null, while all rows true gives true.
            bool? isSelectAll = bool.Parse(e.NewValue.ToString());
            foreach (Record record in this.dgrBluetoothSensorFile.Records)
            {
                DataRecord dataRecord = record as DataRecord;
                if (dataRecord is HeaderRecord) continue;
                bool isSelected = bool.Parse(dataRecord.GetCellValue(dataRecord.FieldLayout.Fields["Selected"]).ToString());
                if (isSelectAll != isSelected && dataRecord != changedRecord)
                {
                    isSelectAll = null;
                    break;
                }
            }
            this.IsSelectAll = isSelectAll;
        }
    }
}
