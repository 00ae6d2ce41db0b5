/*
 * Declares a message box call that returns the user's choice, and printing of license text.
 */
using System.Windows;

namespace BootstrapperApp.Services.DialogService;

public interface IDialogService
{
    MessageBoxResult ShowMessageBox(string messageBoxText, string caption, MessageBoxButton buttons,
        MessageBoxImage icon);
        
    void ShowPrintDialog(string licenseContent);
}
