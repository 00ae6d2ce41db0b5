/*
 * Code-behind for a WPF user control with no logic beyond loading its XAML.
 */
namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for LicenseAddDeviceView.xaml
    /// </summary>
    public partial class LicenseAddDeviceView : UserControl
    {
        public LicenseAddDeviceView()
        {
            // Builds the element tree described in the markup.
            this.InitializeComponent();
        }
    }
}
