using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Specialized;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Interaction logic for SaveAsConfigurationView.xaml
    /// </summary>
    public partial class SaveAsConfigurationView : UserControl
    {
        public static readonly DependencyProperty IsSelectAllProperty = DependencyProperty.Register(
        "IsSelectAll", typeof(bool?), typeof(SaveAsConfigurationView), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty SelectedAllCheckChangedCommandProperty = DependencyProperty.Register(
        "SelectedAllCheckChangedCommand", typeof(DelegateCommand<object>), typeof(SaveAsConfigurationView), new FrameworkPropertyMetadata(null));

        public SaveAsConfigurationView()
        {
            InitializeComponent();
            //this binding is used for IsSelectAll dependency property
            this.dgrRadios.Records.CollectionChanged += Records_CollectionChanged;
            this.SetBinding(SaveAsConfigurationView.SelectedAllCheckChangedCommandProperty, "SelectedAllCheckChangedCommand");
        }

        /// <summary>
        /// when the user selects or deselect a List item, this should be updated to notify the viewmodel
        /// </summary>
        public bool? IsSelectAll
        {
            get
            {

                return (bool?)GetValue(SaveAsConfigurationView.IsSelectAllProperty);
            }
            set
            {
                SetValue(SaveAsConfigurationView.IsSelectAllProperty, value);
            }
        }

        public DelegateCommand<object> SelectedAllCheckChangedCommand
        {
            get { return (DelegateCommand<object>)GetValue(SaveAsConfigurationView.SelectedAllCheckChangedCommandProperty); }
            set { SetValue(SaveAsConfigurationView.SelectedAllCheckChangedCommandProperty, value); }
        }

        /// <summary>
        /// after clicking checkbox header checkbox, all Records' selected value changed to same with the header checkbox.
        /// </summary>
        private void HeaderCheckBox_Click(object sender, RoutedEventArgs e)
        {

            System.Windows.Controls.CheckBox checkbox = sender as System.Windows.Controls.CheckBox;

            // Clearing the active record ends editing of a row, so the forced value below is not
            // overwritten by a pending edit.
            this.dgrRadios.ActiveRecord = null;
            // A null header state counts as checked, so clicking the indeterminate box selects
            // every row.
            bool isChecked = checkbox.IsChecked.GetValueOrDefault(true);

            foreach (Infragistics.Windows.DataPresenter.Record record in this.dgrRadios.Records)
            {
                DataRecord dataRecord = record as DataRecord;

                dataRecord.SetCellValue(dataRecord.FieldLayout.Fields["Selected"], isChecked);
            }
        }

        /// <summary>
        /// Each time updated the dr,we all set the records' selected to false, and also the select all checkbox should set to unselect 
        /// </summary>
        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //Need update the dr's Selection only at the EditMode exist, and make sure the records unselected all 

            dgrRadios.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);

            // Every record is reset to unselected whenever the record collection changes, so no
            // stale selection survives a reload.
            foreach (Infragistics.Windows.DataPresenter.Record record in this.dgrRadios.Records)
            {
                DataRecord dataRecord = record as DataRecord;
                dataRecord.SetCellValue(dataRecord.FieldLayout.Fields["Selected"], false);
            }

            //1. Update the IsSelectAll with false
            IsSelectAll = false;

            //2. Then fire a event to notify VM to do records changing 
            SelectedAllCheckChangedCommand.Execute(IsSelectAll);
        }

        /// <summary>
        /// single row's selected change, should update the select all checkbox checked state
        /// </summary>
        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            XamCheckEditor checkEdit = sender as XamCheckEditor;

            DataRecord changedDataRecord = checkEdit.DataContext as DataRecord;

            //this is used to filter out unneeded event triggers created by DVS when initialize the dgr
            if (!changedDataRecord.IsActive)
            {
                return;
            }

            // assume that all of the records selected
            bool? isAllRecordsSelected = bool.Parse(e.NewValue.ToString());

            //Check all the records IsSelected
            foreach (Infragistics.Windows.DataPresenter.Record record in this.dgrRadios.Records)
            {
                DataRecord currentDataRecord = record as DataRecord;

                // Header records hold no Selected value and are skipped.
                if (currentDataRecord is HeaderRecord)
                {
                    continue;
                }

                bool isSelected = bool.Parse(currentDataRecord.GetCellValue(currentDataRecord.FieldLayout.Fields["Selected"]).ToString());

                // The changed row is excluded because its cell may still hold the old value during
                // the edit.
                if (isAllRecordsSelected != isSelected && currentDataRecord != changedDataRecord)
                {
                    isAllRecordsSelected = null;//One row is unselected, set unselect the value of select all
                    break;
                }
            }

            // The result is true or false when all rows agree, otherwise null, which shows the
            // header box as indeterminate.
            IsSelectAll = isAllRecordsSelected;
        }
    }
}
