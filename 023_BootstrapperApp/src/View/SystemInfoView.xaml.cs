using System.Windows.Controls;

namespace BootstrapperApp.View;

/// <summary>
/// Interaction logic for SystemInfoView.xaml
/// </summary>
public partial class SystemInfoView : ContentControl
{
    /// <summary>
    /// Code-behind only loads the XAML; all page logic lives in the matching view model.
    /// </summary>
    public SystemInfoView()
    {
        InitializeComponent();
    }
}
