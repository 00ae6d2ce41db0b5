/*
 * Opens a folder and checks whether a folder path exists.
 */
namespace BootstrapperApp.Handlers.FolderHandler
{
    public interface IFolderHandler
    {
        void OpenFolder(string path);
        bool IsFolderExist(string path);
    }
}
