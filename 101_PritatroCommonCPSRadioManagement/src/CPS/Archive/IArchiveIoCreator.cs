namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive
{
    /// <summary>
    /// Picks the archive reader for a file path.
    /// </summary>
    public interface IArchiveIoCreator
    {
        /// <summary>
        /// Returns null when no reader handles the path.
        /// </summary>
        IArchiveIo CreateArchiveIo(string filePath);
    }
}
