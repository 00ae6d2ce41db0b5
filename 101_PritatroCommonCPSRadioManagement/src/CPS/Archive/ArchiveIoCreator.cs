using System;
using System.IO;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive
{
    /// <summary>
    /// Picks the reader by the file extension: the CPS archive (.xpba, the file SaveConfigToLocal
    /// writes) or the temporary archive that TempArchiveIo writes for a new application instance.
    /// </summary>
    public class ArchiveIoCreator : IArchiveIoCreator
    {
        public static IArchiveIoCreator Instance { get; } = new ArchiveIoCreator();

        public IArchiveIo CreateArchiveIo(string filePath)
        {
            string extension = Path.GetExtension(filePath);
            if (XpbaArchiveIo.FileExtension.Equals(extension, StringComparison.OrdinalIgnoreCase))
            {
                return new XpbaArchiveIo();
            }

            if (TempArchiveIo.FileExtension.Equals(extension, StringComparison.OrdinalIgnoreCase))
            {
                return new TempArchiveIo();
            }

            return null;
        }
    }
}
