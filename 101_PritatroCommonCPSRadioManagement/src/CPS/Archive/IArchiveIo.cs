namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive
{
    /// <summary>
    /// Reads one kind of archive file into an ArchiveInfo.
    /// </summary>
    public interface IArchiveIo
    {
        /// <summary>
        /// Returns null when the file is not of this reader's kind.
        /// </summary>
        ArchiveInfo Read(string filePath);
    }
}
