/*
 * Keeps the language pack grid's Selected cells and a tri-state IsSelectAll value in step. A
 * header checkbox click writes its state into every row. A user's edit of one row's checkbox
 * recomputes IsSelectAll as true, false or null. Any change to the record collection first commits
 * a pending cell edit, then clears every row and passes false to SelectLanguagePacksViewModel's
 * SelectedAllCheckChangedCommand. Version and Size columns appear only in single operation mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Collections.Specialized;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Infragistics.Windows.DataPresenter.Events;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Interaction logic for SelectLanguagePacksView.xaml
    /// </summary>
    public partial class SelectLanguagePacksView : UserControl
    {
        /// <summary>
        /// Declared as bool? with default false, so null can show a partial selection.
        /// </summary>
        public static readonly DependencyProperty IsSelectAllProperty = DependencyProperty.Register("IsSelectAll", typeof(bool?), typeof(SelectLanguagePacksView), new FrameworkPropertyMetadata(false));

        public SelectLanguagePacksView()
        {
            InitializeComponent();
            dgrLanguagePack.Records.CollectionChanged += this.Records_CollectionChanged;
            // Extra columns are shown only when RuntimeInfo reports single operation mode;
            // otherwise the grid keeps the layout from its markup.
            if (RuntimeInfo.IsOperationModeSingle)
            {
                dgrLanguagePack.ShowColumn("Version");
                dgrLanguagePack.ShowColumn("Size");
            }
        }

        public bool? IsSelectAll
        {
            get { return (bool?)GetValue(IsSelectAllProperty); }
            set { SetValue(IsSelectAllProperty, value); }
        }

        private void HeaderCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // No row stays active, so XamCheckEditor_ValueChanged ignores the cell writes made by
            // this loop.
            dgrLanguagePack.ActiveRecord = null;
            CheckBox checkbox = sender as CheckBox;
            // A null header state is treated as checked, selecting all rows.
            bool isSelectAll = checkbox.IsChecked ?? true;

            foreach (DataRecord record in dgrLanguagePack.Records)
            {
                record.SetCellValue(record.FieldLayout.Fields["Selected"],isSelectAll);
            }

        }

        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Ending edit mode and accepting changes first commits any cell still being edited, so
            // that it does not sit over the reset that follows.
            dgrLanguagePack.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
            foreach (DataRecord record in dgrLanguagePack.Records)
            {
                record.SetCellValue(record.FieldLayout.Fields["Selected"], false);
            }
            // DataContext is cast directly to SelectLanguagePacksViewModel, so this view is tied
            // to that view model type.
            this.IsSelectAll=false;
            (DataContext as SelectLanguagePacksViewModel).SelectedAllCheckChangedCommand.Execute(this.IsSelectAll);
        }

        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            DataRecord checkedDataRecord = ((XamCheckEditor)sender).DataContext as DataRecord;
            // Changes on rows other than the active one are ignored.
            if (!checkedDataRecord.IsActive)
            {
                return;
            }
            // Begins with the changed row's new value and sets null at the first other row that
            // differs. For example, new false with other rows false, false gives false, while
            // other rows false, true gives null.
            bool? isSelectAll = bool.Parse(e.NewValue.ToString());
            foreach (DataRecord record in dgrLanguagePack.Records)
            {
                if (record is HeaderRecord)
                {
                    continue;
                }
                // The changed row itself is skipped because e.NewValue already stands for it.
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
