/*
 * Code-behind for a WPF user control that only builds its XAML-defined layout when constructed.
 */
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// Interaction logic for AddSetsView.xaml
    /// </summary>
    public partial class AddSetsView : UserControl
    {
        public AddSetsView()
        {
            this.InitializeComponent();
        }
    }
}
