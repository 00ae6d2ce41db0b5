using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.ApplicationLicense
{
    /// <summary>
    /// The application licence dialog: the licensed application features and their status.
    /// </summary>
    public partial class CpsAppLicenseView : UserControl
    {
        public CpsAppLicenseView()
        {
            InitializeComponent();
        }
    }
}
