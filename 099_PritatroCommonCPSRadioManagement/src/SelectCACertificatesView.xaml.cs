/*
 * Code-behind for the CA certificate picker grid that keeps a three-state header checkbox in step
 * with each row's Selected cell. A header click writes its state into every row, a change to one
 * row's box rescans the rows to set IsSelectAll, and any change to the grid's record set unchecks
 * every row and tells the SelectCACertificatesViewModel in DataContext to clear its selection.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Infragistics.Windows.Editors;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Specialized;
using System.Resources;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    public partial class SelectCACertificatesView : UserControl
    {
        /// <summary>
        /// Holds true when every row is selected, false when none is, and null when rows differ; it
        /// starts as false.
        /// </summary>
        public static readonly DependencyProperty IsSelectAllProperty = DependencyProperty.Register("IsSelectAll", typeof(bool?), typeof(SelectCACertificatesView), new FrameworkPropertyMetadata(false));

        public bool? IsSelectAll
        {
            get { return (bool?)this.GetValue(IsSelectAllProperty); }
            set { this.SetValue(IsSelectAllProperty, value); }
        }

        #region Constructors

        public SelectCACertificatesView()
        {
            // The grid only exists after InitializeComponent, so the records subscription has to
            // come after it.
            this.InitializeComponent();
            this.dgrCACertificates.Records.CollectionChanged += new NotifyCollectionChangedEventHandler(Records_CollectionChanged);
        }

        #endregion

        private void HeaderCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // With no active record, XamCheckEditor_ValueChanged returns at once for each cell set
            // below, so the header state is not recomputed once per row.
            this.dgrCACertificates.ActiveRecord = null;
            // An indeterminate header counts as checked, so clicking it selects every row.
            bool _toSelect = (sender as CheckBox).IsChecked.GetValueOrDefault(true);
            foreach (Record record in this.dgrCACertificates.Records)
            {
                (record as DataRecord).SetCellValue((record as DataRecord).FieldLayout.Fields["Selected"], _toSelect);
            }
        }

        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Commits any cell still being edited before the Selected values are overwritten.
            this.dgrCACertificates.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
            foreach (Record record in this.dgrCACertificates.Records)
            {
                (record as DataRecord).SetCellValue((record as DataRecord).FieldLayout.Fields["Selected"], false);
            }
            // The false value takes the view model's non-array path, which clears
            // SelectedCACertificates; a DataContext of another type throws on the cast below.
            this.IsSelectAll = false;
            (this.DataContext as SelectCACertificatesViewModel).SelectedAllCheckChangedCommand.Execute(this.IsSelectAll);
        }

        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            DataRecord lineRecord = (sender as XamCheckEditor).DataContext as DataRecord;
            // Only the row the user is on reacts; rows written by the header click are not active.
            if (!lineRecord.IsActive)
            {
                return;
            }
            bool? allSelected = new bool?(bool.Parse(e.NewValue.ToString()));
            foreach (Record record in this.dgrCACertificates.Records)
            {
                DataRecord dr = record as DataRecord;
                if (dr is HeaderRecord)
                {
                    continue;
                }
                bool lineSelected = bool.Parse((dr.GetCellValue(dr.FieldLayout.Fields["Selected"])).ToString());
                // The edited row is skipped because its value comes from e.NewValue. Example: the
                // user checks row 2 while row 1 is checked and row 3 is not; row 3 differs, so the
                // header becomes null.
                if (allSelected != lineSelected && dr != lineRecord)
                {
                    allSelected = null;
                    break;
                }
            }
            this.IsSelectAll = allSelected;
        }
    }
}
