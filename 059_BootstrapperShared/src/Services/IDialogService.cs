using System.Windows;

namespace Bootstrapper.Shared.Services
{
    /// <summary>
    /// Represents an interface for a dialog service.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Shows a message box with the specified message, caption, buttons, and icon.
        /// </summary>
        /// <param name="messageBoxText">The message to display in the message box.</param>
        /// <param name="caption">The caption to display in the title bar of the message box.</param>
        /// <param name="buttons">The buttons to display in the message box.</param>
        /// <param name="icon">The icon to display in the message box.</param>
        /// <returns>The result of the message box dialog.</returns>
        MessageBoxResult ShowMessageBox(string messageBoxText, string caption, MessageBoxButton buttons, MessageBoxImage icon);

        /// <summary>
        /// Shows a print dialog for the specified license content.
        /// </summary>
        /// <param name="licenseContent">The license content to be printed.</param>
        void ShowPrintDialog(string licenseContent);

        /// <summary>
        /// The result is the chosen path; how a cancelled dialog is reported depends on the
        /// implementation.
        /// </summary>
        Task<string> ShowSaveFileDialogAsync(string title, string defaultFileName, string filter);

        /// <summary>
        /// Returns the button the user pressed, so callers must check for the cancel or no result.
        /// </summary>
        Task<MessageBoxResult> ShowConfirmationAsync(string title, string message);

        /// <summary>
        /// Returns whether the user agreed to close the listed running applications.
        /// </summary>
        Task<bool> ShowCloseAppsDialogAsync(List<string> appNames);
    }
}
