/*
 * Hosts a WPF view in the RadioLicenseMainRegion region and keeps its MEF-imported view model as
 * the DataContext that its XAML bindings use.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    /// <summary>
    /// Interaction logic for FeaturesDetailsView.xaml
    /// </summary>
    [Pritatro.CommonCPS.RadioManagement.Infrastructure.ViewExport(RegionName = "RadioLicenseMainRegion")]
    public partial class FeaturesDetailsView : UserControl

    {
        public FeaturesDetailsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MEF fills this import after the constructor has run.
        /// </summary>
        [Import]
        public FeaturesDetailsViewModel ViewModel
        {
            get
            {
                // Yields null when DataContext holds any other type.
                return this.DataContext as FeaturesDetailsViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }
    }
}
