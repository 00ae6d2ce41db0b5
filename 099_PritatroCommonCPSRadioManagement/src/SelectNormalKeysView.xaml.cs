/*
 * Code-behind for the key picker grid that pairs a three-state header checkbox with the Selected
 * cell of every row. Clicking the header writes its state into each row, changing one row's box
 * rescans the rows to set IsSelectAll to true, false or null, and any change to the record set
 * unchecks all rows and runs the DataContext's SelectedAllCheckChangedCommand with false. The
 * command is found by reflection, so any DataContext that exposes an ICommand property of that
 * name works, such as SelectNormalKeysViewModel<T> for any key type.
 */
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    public partial class SelectNormalKeysView : UserControl
    {
        #region Fields

        /// <summary>
        /// Null marks a mixed selection and shows as an indeterminate header; the default is false.
        /// </summary>
        public static readonly DependencyProperty IsSelectAllProperty = DependencyProperty.Register("IsSelectAll", typeof(bool?), typeof(SelectNormalKeysView), new FrameworkPropertyMetadata(false));

        public bool? IsSelectAll
        {
            get { return (bool?)this.GetValue(IsSelectAllProperty); }
            set { this.SetValue(IsSelectAllProperty, value); }
        }

        #endregion

        #region Constructors

        public SelectNormalKeysView()
        {
            this.InitializeComponent();
            // dgrNormalKeys is created by InitializeComponent, so it can only be subscribed to
            // afterwards.
            this.dgrNormalKeys.Records.CollectionChanged += new NotifyCollectionChangedEventHandler(Records_CollectionChanged);
        }

        #endregion

        #region Event Handlers

        private void HeaderCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the active record makes the per-row handler ignore the cell writes that
            // follow.
            this.dgrNormalKeys.ActiveRecord = null;
            // An indeterminate header is treated as checked, selecting all rows.
            bool _toSelect = (sender as CheckBox).IsChecked.GetValueOrDefault(true);
            foreach (Record record in this.dgrNormalKeys.Records)
            {
                (record as DataRecord).SetCellValue((record as DataRecord).FieldLayout.Fields["Selected"], _toSelect);
            }
        }

        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every row is unchecked when the record set changes, so the cells match the header
            // reset below.
            foreach (Record record in this.dgrNormalKeys.Records)
            {
                (record as DataRecord).SetCellValue((record as DataRecord).FieldLayout.Fields["Selected"], false);
            }
            // If DataContext has no property of that name, GetProperty returns null and the call
            // below throws a NullReferenceException.
            this.IsSelectAll = false;
            (this.DataContext.GetType().GetProperty("SelectedAllCheckChangedCommand").GetValue(this.DataContext) as System.Windows.Input.ICommand).Execute(this.IsSelectAll);
        }

        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            DataRecord lineRecord = (sender as XamCheckEditor).DataContext as DataRecord;
            // Rows that are not active, such as those written in bulk, leave the header alone.
            if (!lineRecord.IsActive)
            {
                return;
            }
            // The new cell value is parsed from its text, and the scan starts by assuming every
            // row matches it.
            bool? allSelected = new bool?(bool.Parse(e.NewValue.ToString()));
            foreach (Record record in this.dgrNormalKeys.Records)
            {
                DataRecord dr = record as DataRecord;
                if (dr is HeaderRecord)
                {
                    continue;
                }
                bool lineSelected = bool.Parse((dr.GetCellValue(dr.FieldLayout.Fields["Selected"])).ToString());
                // The first other row that differs ends the scan with null; if none differs, the
                // header takes the new value. For example, unchecking the last checked row gives
                // false.
                if (allSelected != lineSelected && dr != lineRecord)
                {
                    allSelected = null;
                    break;
                }
            }
            this.IsSelectAll = allSelected;
        }

        #endregion
    }
}
