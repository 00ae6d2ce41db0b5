/*
 * Code-behind of a confirmation user control that only loads its XAML.
 */
using System.Windows.Controls;
namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for CustomizedConfirmationView.xaml
    /// </summary>
    public partial class CustomizedConfirmationView : UserControl
    {
        public CustomizedConfirmationView()
        {
            // Builds the control's content from its XAML.
            InitializeComponent();
        }
    }
}
