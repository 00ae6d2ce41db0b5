/*
 * Hosts a grid of device models and keeps the grid's active row in step with each model's
 * IsSelected flag. On load it locks the grid to single-record selection, shows one column set or
 * the other by ShowUpdateColumns, and selects the first device. After that, selection changes and
 * row radio buttons push state back into the active record.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for CpsDeviceList.xaml
    /// </summary>
    public partial class CpsDeviceList : UserControl
    {
        // Using a DependencyProperty as the backing store for Devices.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DevicesProperty =
            DependencyProperty.Register("Devices", typeof(ObservableCollection<DeviceUiModel>), typeof(CpsDeviceList),
                                        new PropertyMetadata(new ObservableCollection<DeviceUiModel>()));

        // Using a DependencyProperty as the backing store for ShowUpdateColumns.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ShowUpdateColumnsProperty =
            DependencyProperty.Register("ShowUpdateColumns", typeof(bool), typeof(CpsDeviceList), new PropertyMetadata(false));

        public CpsDeviceList()
        {
            InitializeComponent();
            // Subscribing after InitializeComponent is needed because dgrDevices exists only once
            // the XAML has loaded.
            dgrDevices.SelectedItems.Records.CollectionChanged += Records_CollectionChanged;
        }

        public ObservableCollection<DeviceUiModel> Devices
        {
            get { return (ObservableCollection<DeviceUiModel>)GetValue(DevicesProperty); }
            set { SetValue(DevicesProperty, value); }
        }

        public bool ShowUpdateColumns
        {
            get { return (bool)GetValue(ShowUpdateColumnsProperty); }
            set { SetValue(ShowUpdateColumnsProperty, value); }
        }

        /// <summary>
        /// Marks the active data item as selected whenever the selected records change. There is no
        /// write when no item is active or the item is already selected.
        /// </summary>
        private void Records_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (dgrDevices.ActiveDataItem is DeviceUiModel model && model.IsSelected)
                return;
            if (dgrDevices.ActiveDataItem == null)
                return;
            ((DeviceUiModel) dgrDevices.ActiveDataItem).IsSelected = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            dgrDevices.FieldLayoutSettings.SelectionTypeRecord = Infragistics.Windows.Controls.SelectionType.Single;
            dgrDevices.FieldSettings.CellClickAction = CellClickAction.SelectCell;
            dgrDevices.AdditionalButtonVisibility = Visibility.Collapsed;
            dgrDevices.CRUDToolBarVisibility = Visibility.Collapsed;
            // ShowUpdateColumns is read only here, so changing it after load leaves these columns
            // as they are. When true, FW, CP, TN and RD show and IP hides; when false, the
            // reverse.
            FW.Visibility = CP.Visibility = ShowUpdateColumns ? Visibility.Visible : Visibility.Collapsed;
            IP.Visibility = ShowUpdateColumns ? Visibility.Collapsed : Visibility.Visible;
            TN.Visibility = ShowUpdateColumns ? Visibility.Visible : Visibility.Collapsed;
            RD.Visibility = ShowUpdateColumns ? Visibility.Visible : Visibility.Collapsed;

            // The first model's flag and the grid's active row are set separately, and each step
            // is skipped when its list is empty.
            if (Devices.Any())
                Devices[0].IsSelected = true;

            if (dgrDevices.Records.Any())
               dgrDevices.ActiveRecord = dgrDevices.Records[0];
        }


        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            UpdateRadioButtonControl(sender, e);
        }

        /// <summary>
        /// Both Checked and Loaded call this, so a button already checked at load activates its row
        /// just like a click. The DataRecord comes from the original source's DataContext.
        /// </summary>
        private void UpdateRadioButtonControl(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton?.IsChecked == true)
            {
                var originalSource = (RadioButton)e.OriginalSource;
                var dataRecord = (DataRecord)originalSource.DataContext;
                dataRecord.IsActive = true;
                dataRecord.IsSelected = true;
            }
        }

        private void RadioButton_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateRadioButtonControl(sender, e);
        }
    }
}
