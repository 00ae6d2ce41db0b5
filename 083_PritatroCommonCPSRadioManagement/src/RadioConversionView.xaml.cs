/*
 * Keeps the grid's per-row Selected checkboxes and the tri-state IsSelectAll header value in step.
 * A header click writes its state into every row. A row edit recomputes IsSelectAll as true, false
 * or null (mixed). A change to the record collection that does not follow a sort unchecks every
 * row and sends false to the view model's SelectedAllCheckChangedCommand. The isSorting flag links
 * the grid's Sorting event to the next collection-change notification.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public partial class RadioConversionView : UserControl
    {
        /// <summary>
        /// Nullable so the header can show a mixed state; null means the rows differ.
        /// </summary>
        public static readonly DependencyProperty IsSelectAllProperty =
            DependencyProperty.Register("IsSelectAll",
            typeof(bool?),
            typeof(RadioConversionView),
               new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Set by Sorting and cleared by the next collection change, so a re-sort keeps the row
        /// selections instead of resetting them.
        /// </summary>
        bool isSorting;

        public RadioConversionView()
        {
            InitializeComponent();
            dgrRadios.Records.CollectionChanged += Records_CollectionChanged;
            dgrRadios.Sorting += Datagrid_Sorting;
        }

        public bool? IsSelectAll
        {
            get { return (bool?)GetValue(IsSelectAllProperty); }
            set { SetValue(IsSelectAllProperty, value); }
        }

       

        private void HeaderCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // With no active record, each row editor's ValueChanged handler returns at its
            // IsActive check, so the bulk writes below do not each recompute IsSelectAll.
            dgrRadios.ActiveRecord = null;
            // An indeterminate header (IsChecked null) counts as checked.
            bool isChecked = (sender as CheckBox).IsChecked.GetValueOrDefault(true);
            foreach (var record in dgrRadios.Records)
            {
                var dataRecord = record as DataRecord;

                dataRecord.SetCellValue(dataRecord.FieldLayout.Fields["Selected"], isChecked);
            }
        }

        private void Datagrid_Sorting(object sender, Infragistics.Windows.DataPresenter.Events.SortingEventArgs e)
        {
            isSorting = true;
        }

        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (isSorting)
            {
                isSorting = false;
                return;
            }
            
            // Commits any pending cell edit before the Selected cells are overwritten.
            dgrRadios.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
            foreach (var record in dgrRadios.Records)
            {
                var dataRecord = record as DataRecord;

                dataRecord.SetCellValue(dataRecord.FieldLayout.Fields["Selected"], false);
            }

            // The bare bool? is passed rather than an array, so the view model takes its
            // single-value branch and clears its selection.
            IsSelectAll = false;
            (this.DataContext as RadioConversionViewModel).SelectedAllCheckChangedCommand.Execute(IsSelectAll);
        }

        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            DataRecord dataRecord = (sender as XamCheckEditor).DataContext as DataRecord;
            // Only the row the user is editing drives the header; rows written by the header or by
            // a reset return here.
            if (!dataRecord.IsActive)
            {
                return;
            }

            // The new value is compared with every other non-header row. For example, if the
            // edited row becomes true and another row is false, the result is null; if every row
            // is true, it stays true.
            bool? isSelectAll = bool.Parse(e.NewValue.ToString());
            foreach (var record in dgrRadios.Records)
            {
                DataRecord dr = record as DataRecord;
                if (dr is HeaderRecord)
                {
                    continue;
                }

                bool isSelected = bool.Parse(dr.GetCellValue(dr.FieldLayout.Fields["Selected"]).ToString());
                if (isSelectAll != isSelected && dr != dataRecord)
                {
                    isSelectAll = null;
                    break;
                }
            }
            IsSelectAll = isSelectAll;
        }
    }
}
