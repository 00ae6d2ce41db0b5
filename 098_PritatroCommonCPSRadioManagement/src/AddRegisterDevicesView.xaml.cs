/*
 * Code-behind for a WPF user control whose layout and behaviour come entirely from its XAML.
 */
namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for AddRegisterDevicesView.xaml
    /// </summary>
    public partial class AddRegisterDevicesView : UserControl
    {
        public AddRegisterDevicesView()
        {
            // Loads the XAML-defined content before the control is used.
            this.InitializeComponent();
        }
    }
}
