/*
 * Keeps the template grid's per-row Selected checkboxes and the tri-state IsSelectAll header value
 * in step. A header click writes its state into every row. A row edit recomputes IsSelectAll as
 * true, false or null (mixed). Any change to the record collection unchecks every row and sends
 * false to the view model's SelectedAllCheckChangedCommand.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public partial class TemplateConversionView : UserControl
    {
        /// <summary>
        /// Nullable so the header can show a mixed state; null means the rows differ.
        /// </summary>
        public static readonly DependencyProperty IsSelectAllProperty =
            DependencyProperty.Register("IsSelectAll",
            typeof(bool?),
            typeof(TemplateConversionView),
               new FrameworkPropertyMetadata(false));

        public TemplateConversionView()
        {
            InitializeComponent();
            dgrTemplates.Records.CollectionChanged += Records_CollectionChanged;
        }

        public bool? IsSelectAll
        {
            get { return (bool?)GetValue(IsSelectAllProperty); }
            set { SetValue(IsSelectAllProperty, value); }
        }

        private void HeaderCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // With no active record, the row editors' ValueChanged handler returns early, so the
            // bulk writes below do not recompute IsSelectAll row by row.
            dgrTemplates.ActiveRecord = null;
            // An indeterminate header (IsChecked null) counts as checked.
            bool isChecked = (sender as CheckBox).IsChecked.GetValueOrDefault(true);
            foreach (var record in dgrTemplates.Records)
            {
                var dataRecord = record as DataRecord;

                dataRecord.SetCellValue(dataRecord.FieldLayout.Fields["Selected"], isChecked);
            }
        }

        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var record in dgrTemplates.Records)
            {
                var dataRecord = record as DataRecord;

                dataRecord.SetCellValue(dataRecord.FieldLayout.Fields["Selected"], false);
            }

            // Sends false as a bare value, which the view model's single-value branch unboxes and
            // uses to clear its selection.
            IsSelectAll = false;
            (this.DataContext as TemplateConversionViewMode).SelectedAllCheckChangedCommand.Execute(IsSelectAll);
        }

        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            DataRecord dataRecord = (sender as XamCheckEditor).DataContext as DataRecord;
            // Only the row being edited drives the header.
            if (!dataRecord.IsActive)
            {
                return;
            }

            // Stays at the new value unless some other non-header row differs, in which case it
            // becomes null. For example, false on the edited row plus one true row gives null.
            bool? isSelectAll = bool.Parse(e.NewValue.ToString());
            foreach (var record in dgrTemplates.Records)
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
