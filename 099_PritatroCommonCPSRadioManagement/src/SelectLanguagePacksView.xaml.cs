using System.Collections.Specialized;
using System.Windows;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    /// <summary>
    /// Interaction logic for SelectLanguagePacksView.xaml
    /// </summary>
    public partial class SelectLanguagePacksView
    {
        public static readonly DependencyProperty IsSelectAllProperty = DependencyProperty.Register("IsSelectAll",
            typeof(bool?), typeof(SelectLanguagePacksView), new FrameworkPropertyMetadata(false));

        public SelectLanguagePacksView()
        {
            InitializeComponent();
            dgrLanguagePack.Records.CollectionChanged += Records_CollectionChanged;
        }

        public bool? IsSelectAll
        {
            get { return (bool?)GetValue(IsSelectAllProperty); }
            set { SetValue(IsSelectAllProperty, value); }
        }

        private void HeaderCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the active record first makes XamCheckEditor_ValueChanged return early for
            // each row set below, so the header is not recomputed once per row.
            dgrLanguagePack.ActiveRecord = null;

            // A click from the mixed state (null) counts as checking all.
            bool check = (sender as System.Windows.Controls.CheckBox).IsChecked.GetValueOrDefault(true);

            foreach (Record record in dgrLanguagePack.Records)
            {
                var dataRecord = record as DataRecord;
                dataRecord.SetCellValue(dataRecord.FieldLayout.Fields["Selected"], check);
            }
        }

        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Clear all records' selected state
            //If New records are added then CommitEdit will be executed and below line of code sets Selected colum to false while the newly added platform is in Edit Mode
            dgrLanguagePack.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
            foreach (Record record in dgrLanguagePack.Records)
            {
                var dataRecord = record as DataRecord;
                dataRecord.SetCellValue(dataRecord.FieldLayout.Fields["Selected"], false);
            }

            // UnSelect Header
            IsSelectAll = false;

            // If do not reset, DataPresenter will be a bug when selcted row on Tier 2 UI.
            (DataContext as SelectLanguagePacksViewModel).SelectedAllCheckChangedCommand.Execute(IsSelectAll);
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

            // The edited row's own cell may not hold the new value yet, so it is skipped in the
            // loop and its value is taken from the event instead.
            bool? isSelectAll = bool.Parse(e.NewValue.ToString());

            // Parse records to determine isSelectAll true, false or indeterminate
            foreach (Record record in dgrLanguagePack.Records)
            {
                var dataRecord = record as DataRecord;
                if (dataRecord is HeaderRecord)
                {
                    continue;
                }

                bool isSelected = bool.Parse(dataRecord.GetCellValue(dataRecord.FieldLayout.Fields["Selected"]).ToString());

                if (isSelectAll != isSelected && dataRecord != editingDataRecord)
                {
                    isSelectAll = null;
                    break;
                }
            }

            IsSelectAll = isSelectAll;
        }
    }
}
