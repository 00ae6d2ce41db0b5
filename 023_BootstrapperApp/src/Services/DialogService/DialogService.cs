/*
 * Wraps WPF and Win32 dialogs behind the shared dialog interface: message boxes, printing of RTF
 * license text, save-file choice, confirmation and closing apps. Each dialog is modal and shown on
 * the calling thread, so the Task-returning methods have already finished when they return.
 */
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;

namespace BootstrapperApp.Services.DialogService
{
    public class DialogService : Bootstrapper.Shared.Services.IDialogService
    {        
        public MessageBoxResult ShowMessageBox(string messageBoxText, string caption, MessageBoxButton buttons, MessageBoxImage icon)
        {
            return MessageBox.Show(messageBoxText, caption, buttons, icon);
        }

        public void ShowPrintDialog(string licenseContent)
        {
            // Null or empty text returns before any document or dialog is created.
            if (string.IsNullOrEmpty(licenseContent))
            {
                return;
            }

            var licenseDocument = new FlowDocument
            {
                Name = "licenseDocument"
            };

            TextRange licenceTextRange = new TextRange(licenseDocument.ContentStart,
                licenseDocument.ContentEnd);

            // The text is encoded with Encoding.Default and loaded as RTF into the empty document,
            // so it must be RTF markup.
            using (var licenseContentStream = new MemoryStream(Encoding.Default.GetBytes(licenseContent)))
            {
                licenceTextRange.Load(licenseContentStream, DataFormats.Rtf);

                PrintDialog printDialog = new PrintDialog();
                // The document is sent to the printer only when the user confirms the print
                // dialog.
                if (printDialog.ShowDialog() == true)
                {
                    printDialog.PrintDocument(((IDocumentPaginatorSource)licenseDocument).DocumentPaginator, "Printing File");
                }
            }
        }

        /// <summary>
        /// A cancelled dialog gives an empty path.
        /// </summary>
        public Task<string> ShowSaveFileDialogAsync(string title, string defaultFileName, string filter)
        {
            var saveFileDialog = new SaveFileDialog { Title = title, FileName = defaultFileName, Filter = filter };
            return Task.FromResult(saveFileDialog.ShowDialog() == true ? saveFileDialog.FileName : string.Empty);
        }

        public Task<MessageBoxResult> ShowConfirmationAsync(string title, string message)
        {
            // Title and message are swapped into ShowMessageBox's text-then-caption order, with
            // Yes and No buttons.
            return Task.FromResult(ShowMessageBox(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question));
        }

        /// <summary>
        /// Retry gives true, Cancel or closing the window false.
        /// </summary>
        public Task<bool> ShowCloseAppsDialogAsync(List<string> appNames)
        {
            return Task.FromResult(new CloseAppsWindow.CloseAppsWindow(appNames).ShowDialog() == true);
        }
    }
}
