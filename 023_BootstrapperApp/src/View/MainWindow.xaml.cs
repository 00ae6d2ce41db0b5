using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Microsoft.Extensions.DependencyInjection;
using IBootstrapperService = Bootstrapper.Shared.Services.IBootstrapperService;

namespace BootstrapperApp.View;

/// <summary>
/// The bootstrapper application closes the splash screen, titles and shows this window and sets
/// its view model; the engine's dialogs are parented to it when packages are applied.
/// </summary>
public partial class MainWindow
{
    public MainWindow()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// The window never closes by itself: after Yes the installer cancels and ends the UI, which
    /// it refuses while packages are being applied; No keeps it open.
    /// </summary>
    private void OnClosing(object sender, CancelEventArgs e)
    {
        var bootstrapperService = App.ServiceProvider.GetRequiredService<IBootstrapperService>();
        var cancelConfirmation = Application.Current?.TryFindResource(Consts.CancelConfirmationResourceId)?.ToString() ?? string.Empty;
        var result = MessageBox.Show(cancelConfirmation, Title, MessageBoxButton.YesNo,
            MessageBoxImage.Question);
        
        e.Cancel = true;

        if (result == MessageBoxResult.Yes)
        {
            bootstrapperService.RequestCancel();
            bootstrapperService.RequestExit(1602);
        }
    }
}
