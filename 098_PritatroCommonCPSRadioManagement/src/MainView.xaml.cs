/*
 * Code-behind for the radio license main view. MEF supplies MainViewModel through the imported
 * ViewModel property, which stores it as DataContext so the XAML binds against it.
 */
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using System.ComponentModel.Composition;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    [ViewExport(RegionName = "MainRegion")]
    public partial class RadioLicenseMainView : UserControl
    {
        public RadioLicenseMainView()
        {
            InitializeComponent();
        }

        [Import]
        public MainViewModel ViewModel
        {
            get
            {
                return DataContext as MainViewModel;
            }
            set
            {
                DataContext = value;
            }
        }
    }
}
