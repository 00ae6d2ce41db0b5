/*
 * Code-behind of a user control that only loads its XAML.
 */
using System.Windows.Controls;
namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for ValidatingLicenseAndFwView.xaml
    /// </summary>
    public partial class ValidatingLicenseAndFwView : UserControl
    {
        public ValidatingLicenseAndFwView()
        {
            // Builds the control's content from its XAML.
            InitializeComponent();
        }
    }
}
