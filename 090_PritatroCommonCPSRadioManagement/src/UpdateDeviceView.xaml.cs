using System.CodeDom.Compiler;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Firmware;

/// <summary>
/// Interaction logic for UpdateDeviceView.xaml  
/// </summary>
public partial class UpdateDeviceView : UserControl
{
    /// <summary>
    /// Code-behind holds no logic; the list and both buttons are declared in the XAML.
    /// </summary>
    public UpdateDeviceView()
    {
        // Builds the named XAML elements; they are null until this call returns.
        this.InitializeComponent();
    }
}
