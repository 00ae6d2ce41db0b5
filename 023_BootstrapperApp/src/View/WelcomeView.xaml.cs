using System.Windows.Controls;

namespace BootstrapperApp.View;

/// <summary>
/// Interaction logic for WelcomeView.xaml
/// </summary>
public partial class WelcomeView : ContentControl
{
    /// <summary>
    /// Code-behind only loads the XAML; all page logic lives in the matching view model.
    /// </summary>
    public WelcomeView()
    {
        InitializeComponent();
    }
}
