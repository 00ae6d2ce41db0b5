/*
 * WPF user control code-behind with no logic beyond building the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Interaction logic for AddMultipleSetsView.xaml
    /// </summary>
    public partial class AddMultipleSetsView : UserControl
    {
        public AddMultipleSetsView()
        {
            // Named XAML elements stay null until this call.
            InitializeComponent();
        }
    }
}
