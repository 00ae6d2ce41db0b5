using System;
using System.IO;
using Pritatro.Common.CombineTools;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive
{
    /// <summary>
    /// Hands an archive to a new application instance through a temporary file: the whole
    /// ArchiveInfo binary-serialized (its UI configuration is not serialized and is built again
    /// after the open).
    /// </summary>
    public class TempArchiveIo : IArchiveIo
    {
        public const string FileExtension = ".tmp";

        /// <summary>
        /// Writes the archive to a new file in the user's temporary folder and returns its path.
        /// </summary>
        public string Write(ArchiveInfo archiveInfo, string tmpFileNamePrefix)
        {
            string filePath = Path.Combine(Path.GetTempPath(), tmpFileNamePrefix + "_" + Guid.NewGuid().ToString("N") + FileExtension);
            File.WriteAllBytes(filePath, CombineTool.SerializeObject(archiveInfo));
            return filePath;
        }

        public ArchiveInfo Read(string filePath)
        {
            return CombineTool.ByteArrayToObject(File.ReadAllBytes(filePath)) as ArchiveInfo;
        }
    }
}
