namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    using System.Linq;
    using System.Windows.Controls;
    using Infragistics.Windows.DataPresenter;
    using Infragistics.Windows.DataPresenter.Events;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// The device licence activation dialog: the connected radios to choose from, or the features
    /// that can be activated on the chosen radio, as its context shows.
    /// </summary>
    public partial class ActivateDevicesView : UserControl
    {
        public ActivateDevicesView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Hands the features selected in the grid to the context, which tells its view model.
        /// </summary>
        private void dgrFeatures_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            var viewModel = this.DataContext as ActivateDevicesViewModel;
            if (viewModel == null)
                return;

            viewModel.ActivateRadioLicenseContext.SelectChangeSource = this.dgrFeatures.SelectedItems.Records
                .OfType<DataRecord>().Select(record => record.DataItem).OfType<FeatureItem>().ToList();
        }
    }
}
