/*
 * Shows a folder picker that is opened and rooted at defaultPath. It returns the chosen folder;
 * cancelling gives back defaultPath unchanged.
 */
using Microsoft.Win32;

namespace BootstrapperApp.Services.IOService
{
    public class IOService : Bootstrapper.Shared.Services.IIoService
    {
        public string OpenFileDialog(string defaultPath)
        {
            string result = string.Empty;
            
            var openFileDialog = new OpenFolderDialog
            {
                Title = "Select a folder",
                InitialDirectory = defaultPath,
                RootDirectory = defaultPath
            };

            // Cancelling leaves result empty, so the fallback below returns defaultPath.
            if (openFileDialog.ShowDialog() == true)
            {
                result = openFileDialog.FolderName;
            }

            return result != string.Empty 
                ? result 
                : defaultPath;
        }
    }
}
