/*
 * Code-behind for the radio license features list shown in the main region; MEF supplies its view
 * model.
 */
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    [ViewExport(RegionName = "RadioLicenseMainRegion")]
    public partial class FeaturesView : UserControl
    {
        public FeaturesView()
        {
            InitializeComponent();
        }

        [Import]
        public FeaturesViewModel ViewModel
        {
            // The view model lives only as the DataContext, so the getter returns null if
            // DataContext holds another type.
            get { return DataContext as FeaturesViewModel; }
            set { DataContext = value; }
        }
    }
}
