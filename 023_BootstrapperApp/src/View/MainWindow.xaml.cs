using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;
using BootstrapperApp.Installer.WiXBoostrapperApp;
using WixToolset.BootstrapperApplicationApi;

namespace BootstrapperApp.View;

public partial class MainWindow
{
    public MainWindow()
    {
        // The splash screen stays up until this window has loaded.
        Loaded += (sender, e) => { WiXBaModel.Engine.CloseSplashScreen(); };
        InitializeComponent();
        // The handle is created even when the window is never shown.
        WiXBaModel.ViewWindowHandle = new WindowInteropHelper(this).EnsureHandle();
        if (WiXBaModel.Command.Display == Display.Full)
        {
            Visibility = Visibility.Visible;
        }
    }
    
    private void OnClosing(object sender, CancelEventArgs e)
    {
        var cancelConfirmation = Application.Current?.TryFindResource(Consts.CancelConfirmationResourceId)?.ToString() ?? string.Empty;
        var result = MessageBox.Show(cancelConfirmation, WiXBaModel.InstallerName, MessageBoxButton.YesNo,
            MessageBoxImage.Question);
        
        // Set before closing so the flag already holds when CloseInstaller runs; No cancels the
        // close.
        WiXBaModel.IsInstallationCanceled = result == MessageBoxResult.Yes;

        if (result == MessageBoxResult.Yes)
        {
            WiXBaModel.CloseInstaller();
        }
        else
        {
            e.Cancel = true;
        }
    }
}
