using System.IO;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    /// <summary>
    /// Opens one archive file with the workers of its type: the file, its password hash and the lock
    /// held on it once open.
    /// </summary>
    public interface IArchiveOperation : ICpsWorkerContext
    {
        string FilePath { get; set; }

        string PasswordHash { get; set; }

        FileStream FileLock { get; }

        bool Open();
    }
}
