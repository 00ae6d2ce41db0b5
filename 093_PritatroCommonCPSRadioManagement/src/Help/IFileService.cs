namespace Pritatro.CommonCPS.RadioManagement.LocalService.Help
{
    /// <summary>
    /// File checks of the help lookup, replaceable in place of File.Exists.
    /// </summary>
    public interface IFileService
    {
        bool Exists(string filePath);
    }
}
