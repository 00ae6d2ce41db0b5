/*
 * Keeps a grid's per-row "Selected" check boxes and a header select-all box in step. Clicking the
 * header writes one value into every row. Editing one row recomputes IsSelectAll as true, false,
 * or null for a mixed state. Any change to the grid's record collection, except the one that
 * follows a sort, clears every row and sends false to the view model's
 * SelectedAllCheckChangedCommand, which empties its selection too. The isSorting flag, shared by
 * the sorting and collection-changed handlers, tells these cases apart.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Interaction logic for SelectVoiceAnnouncementsView.xaml
    /// </summary>
    public partial class SelectVoiceAnnouncementsView : UserControl
    {
        /// <summary>
        /// Declaration of IsSelectAll
        /// </summary>
        public static readonly DependencyProperty IsSelectAllProperty = DependencyProperty.Register("IsSelectAll",
            typeof(bool?), typeof(SelectVoiceAnnouncementsView), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Set when the grid starts sorting and cleared by the next record-collection change, so
        /// the reshuffle caused by a sort does not wipe the selection.
        /// </summary>
        bool isSorting = false;

        /// <summary>
        /// Construction
        /// </summary>
        public SelectVoiceAnnouncementsView()
        {
            InitializeComponent();

            this.dgrVA.Records.CollectionChanged += Records_CollectionChanged;
            this.dgrVA.Sorting += Datagrid_Sorting;
        }

        /// <summary>
        /// Gets or sets IsSelectAll
        /// </summary>
        public bool? IsSelectAll
        {
            get { return (bool?)GetValue(IsSelectAllProperty); }
            set { SetValue(IsSelectAllProperty, value); }
        }

        private void HeaderCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // With no active record, XamCheckEditor_ValueChanged returns early for each row
            // written below, so the header state is not recomputed row by row.
            this.dgrVA.ActiveRecord = null;
            // A null (indeterminate) header state is treated as checked.
            bool selected = (sender as CheckBox).IsChecked ?? true;
            foreach (Record record in this.dgrVA.Records)
            {
                var recordData = record as DataRecord;
                recordData.SetCellValue(recordData.FieldLayout.Fields["Selected"], selected);
            }
        }

        private void Datagrid_Sorting(object sender, SortingEventArgs e)
        {
            isSorting = true;
        }

        private void Records_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (isSorting)
            {
                isSorting = false;
                return;
            }
            // Any open cell edit is ended and accepted before every Selected cell is overwritten.
            this.dgrVA.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);

            foreach (Record record in this.dgrVA.Records)
            {
                DataRecord data = record as DataRecord;
                data.SetCellValue(data.FieldLayout.Fields["Selected"], false);
            }
            this.IsSelectAll = false;
            (this.DataContext as SelectVoiceAnnouncementsViewModel).SelectedAllCheckChangedCommand.Execute(this.IsSelectAll);
        }

        /// <summary>
        /// Event handler of XamCheckEditor ValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            var checkBox = sender as XamCheckEditor;
            var curRecord = (checkBox.DataContext as DataRecord);
            if (!curRecord.IsActive)
            {
                return;
            }
            
            // Starts from the clicked row's new value. The clicked row is left out of the
            // comparison below, and any other data row holding a different value turns the result
            // into null. Example: with three rows all true, setting row 2 to false gives null;
            // setting it back to true gives true.
            bool? result = Boolean.Parse(e.NewValue.ToString());
            foreach (Record record in this.dgrVA.Records)
            {
                var dataRecord = record as DataRecord;
                if (dataRecord is HeaderRecord)
                {
                    continue;
                }
                var value = Boolean.Parse(dataRecord.GetCellValue(dataRecord.FieldLayout.Fields["Selected"]).ToString());
                if (result != value && dataRecord != curRecord)
                {
                    result = null;
                    break;
                }
            }
            this.IsSelectAll = result;
        }
    }
}
