/*
 * Code-behind for the registered-devices grid, where a radio button in each row picks one record.
 * It keeps the grid's active and selected record in step with the IsSelected flag of the
 * underlying PCREIDDetail.
 */
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    public partial class RegisteredDevicesView : UserControl
    {
        public RegisteredDevicesView()
        {
            InitializeComponent();

            // Any change to the grid's selected records marks the active data item as selected.
            dgrPCREIDDetailsList.SelectedItems.Records.CollectionChanged += Records_CollectionChanged;
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Set on load so that only one record can be selected at a time, matching the
            // radio-button choice.
            dgrPCREIDDetailsList.FieldLayoutSettings.SelectionTypeRecord = SelectionType.Single;
        }
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            UpdateRadioButtonControl(sender, e);
        }

        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var data = (PCREIDDetail)dgrPCREIDDetailsList.ActiveDataItem;
            if ((data != null) && data.IsSelected)    // IsSelected=true : Default Radio is the first row is selected
            {
                return;     // to make Radio is moveable.
            }
            if (dgrPCREIDDetailsList.ActiveDataItem == null)
            {
                return;     // to avoid Ungroup Scenario IsSelected is false.
            }
            ((PCREIDDetail)dgrPCREIDDetailsList.ActiveDataItem).IsSelected = true;
        }
        private void UpdateRadioButtonControl(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // The record comes from the radio button that raised the event. That can differ from
            // the sender, which only supplies the checked state.
            RadioButton originalRadioButton = e.OriginalSource as RadioButton;
            DataRecord record = originalRadioButton?.DataContext as DataRecord;

            // Only a checked button with a data record moves the grid's active and selected record
            // to that row.
            if (rb?.IsChecked == true && record != null)
            {
                record.IsActive = true;
                record.IsSelected = true;
            }
        }
        private void RadioButton_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading runs the same check, so a button that starts out checked selects its row
            // without a click.
            UpdateRadioButtonControl(sender, e);
        }
    }
}
