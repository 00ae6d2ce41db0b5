/*
 * Code-behind for the radio details view. MEF supplies RadiosDetailsViewModel through the imported
 * ViewModel property, which stores it as DataContext so the XAML binds to it.
 */
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using System.ComponentModel.Composition;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    [ViewExport(RegionName = "RadioLicenseMainRegion")]
    public partial class RadiosDetailsView : UserControl
    {
        public RadiosDetailsView()
        {
            InitializeComponent();
        }

        [Import]
        public RadiosDetailsViewModel ViewModel
        {
            get
            {
                return DataContext as RadiosDetailsViewModel;
            }
            set
            {
                DataContext = value;
            }
        }
    }
}
