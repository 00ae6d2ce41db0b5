/*
 * Keeps a grid of keys' "Selected" checks in step with a header checkbox whose state is held in
 * IsSelectAll. Clicking the header writes its state into every record, and ticking one row
 * recomputes IsSelectAll as true, false or null for a mixed grid. Any change to the record
 * collection clears every check, sets IsSelectAll to false and runs the data context's
 * SelectedAllCheckChangedCommand with that value. The data context must expose a property of that
 * name holding an ICommand, since it is looked up by reflection.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// SelectKeysPartialView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectKeysPartialView : UserControl
    {
        public SelectKeysPartialView()
        {
            InitializeComponent();
       
            // The grid exists only after InitializeComponent, so the subscription has to come
            // after it.
            dgrKeysWithoutValue.Records.CollectionChanged +=Records_CollectionChanged;
        }

        /// <summary>
        /// Nullable so that null can stand for a grid where some rows are ticked and others are
        /// not; a new control starts at false.
        /// </summary>
        public static readonly DependencyProperty IsSelectAllProperty =
            DependencyProperty.Register("IsSelectAll", typeof(bool?), typeof(SelectKeysPartialView), new FrameworkPropertyMetadata(false));

        public bool? IsSelectAll { get { return (bool?)GetValue(IsSelectAllProperty); } set { SetValue(IsSelectAllProperty, value); } }

        private void HeaderCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // With no active record, XamCheckEditor_ValueChanged returns early for every row set
            // below, so IsSelectAll is not recomputed once per row during the bulk update.
            dgrKeysWithoutValue.ActiveRecord = null;
            // An indeterminate header counts as checked, so clicking from the mixed state ticks
            // every row.
            bool isChecked = (sender as CheckBox).IsChecked.GetValueOrDefault(true);

            foreach (Record record in dgrKeysWithoutValue.Records)
            {
                DataRecord tmpRecord = record as DataRecord;

                tmpRecord.SetCellValue(tmpRecord.FieldLayout.Fields["Selected"], isChecked);
            }
        }

        void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (Record record in dgrKeysWithoutValue.Records)
            {
                DataRecord tmpRecord = record as DataRecord;

                tmpRecord.SetCellValue(tmpRecord.FieldLayout.Fields["Selected"], false);
            }
            // The view model is told the grid was cleared by executing its command with false.
            IsSelectAll = false;
            (DataContext.GetType().GetProperty("SelectedAllCheckChangedCommand").GetValue(DataContext) as System.Windows.Input.ICommand).Execute(IsSelectAll);
        }

        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            DataRecord currentRecord = (sender as Infragistics.Windows.Editors.XamCheckEditor).DataContext as DataRecord;
            // Only the row the user is editing triggers a recompute; rows changed in bulk are not
            // active and are ignored here.
            if (!currentRecord.IsActive)
            {
                return;
            }
            // The editor value goes through its text, so it must read as True or False or
            // bool.Parse throws.
            bool? newValue = bool.Parse(e.NewValue.ToString());
            foreach (Record record in dgrKeysWithoutValue.Records)
            {
                DataRecord tmpRecord = record as DataRecord;
                if ((object)tmpRecord is HeaderRecord)
                {
                    continue;
                }
                bool current = bool.Parse((tmpRecord.GetCellValue(tmpRecord.FieldLayout.Fields["Selected"])).ToString());
                // For example, with three rows where the user ticks row 2 while rows 1 and 3 are
                // ticked, nothing differs and IsSelectAll becomes true; if row 3 were unticked the
                // loop stops with null.
                if (newValue != current)
                {
                    // A mismatch on the edited row itself is ignored, so only the other rows
                    // decide whether the state is mixed.
                    if (tmpRecord != currentRecord)
                    {
                        newValue = null;
                        break;
                    }
                }
            }

            IsSelectAll = newValue;
        }
    }
}
