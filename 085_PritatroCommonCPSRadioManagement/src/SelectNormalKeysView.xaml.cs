/*
 * Keeps the normal key grid's Selected cells and a tri-state IsSelectAll value in step. A header
 * checkbox click copies its state to every row. A user's toggle of one row's checkbox recomputes
 * IsSelectAll as true, false or null. Any change to the grid's record collection unselects every
 * row and sends false to the view model's SelectedAllCheckChangedCommand.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Specialized;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Infragistics.Windows.DataPresenter.Events;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Interaction logic for SelectNormalKeysView.xaml
    /// </summary>
    public partial class SelectNormalKeysView : UserControl
    {
        /// <summary>
        /// Declared as bool? with default false, so null marks a partial selection.
        /// </summary>
        public static readonly DependencyProperty IsSelectAllProperty = DependencyProperty.Register("IsSelectAll", typeof(bool?), typeof(SelectNormalKeysView), new FrameworkPropertyMetadata(false));

        public SelectNormalKeysView()
        {
            InitializeComponent();

            // The handler runs on every change the grid's record collection raises.
            dgrNormalKeys.Records.CollectionChanged += this.Records_CollectionChanged;
        }

        public bool? IsSelectAll
        {
            get { return (bool?)GetValue(IsSelectAllProperty); }
            set { SetValue(IsSelectAllProperty, value); }
        }

        private void HeaderCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // With no active row, each cell write below makes XamCheckEditor_ValueChanged return
            // early.
            dgrNormalKeys.ActiveRecord = null;
            CheckBox checkbox = sender as CheckBox;
            // An indeterminate (null) header state counts as checked, so every row is selected.
            bool isSelectAll = checkbox.IsChecked ?? true;

            foreach (DataRecord record in dgrNormalKeys.Records)
            {
                record.SetCellValue(record.FieldLayout.Fields["Selected"],isSelectAll);
            }

        }

        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (DataRecord record in dgrNormalKeys.Records)
            {
                record.SetCellValue(record.FieldLayout.Fields["Selected"], false);
            }
            // The command is fetched by name through reflection on DataContext, so any view model
            // with a SelectedAllCheckChangedCommand property receives false.
            this.IsSelectAll=false;
            (DataContext.GetType().GetProperty("SelectedAllCheckChangedCommand").GetValue(this.DataContext) as System.Windows.Input.ICommand).Execute(this.IsSelectAll);
        }

        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            DataRecord checkedDataRecord = ((XamCheckEditor)sender).DataContext as DataRecord;
            // Only the active row's change leads to a recompute.
            if (!checkedDataRecord.IsActive)
            {
                return;
            }
            // Starts from the new value and falls to null at the first other row that differs. For
            // example, new true with other rows true, false gives null, and with other rows all
            // true stays true.
            bool? isSelectAll = bool.Parse(e.NewValue.ToString());
            foreach (DataRecord record in dgrNormalKeys.Records)
            {
                if (record is HeaderRecord)
                {
                    continue;
                }
                // The changed row is excluded, since e.NewValue already gives its value.
                if (isSelectAll != bool.Parse(record.GetCellValue(record.FieldLayout.Fields["Selected"]).ToString())
                    && record != checkedDataRecord)
                {
                    isSelectAll = null;
                    break;
                }
            }
            this.IsSelectAll = isSelectAll;
        }
    }
}
