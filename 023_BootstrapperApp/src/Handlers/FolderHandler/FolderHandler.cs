/*
 * Opens a folder in Explorer and checks whether a directory exists.
 */
using System;
using System.Diagnostics;

namespace BootstrapperApp.Handlers.FolderHandler
{
    public class FolderHandler : IFolderHandler
    {
        public void OpenFolder(string path)
        {
            try
            {
                // The path is passed as a single argument, and a failed start is only written to
                // the console.
                Process.Start("explorer.exe", new[] { path });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public bool IsFolderExist(string path)
        {
            return System.IO.Directory.Exists(path);
        }
    }
}
