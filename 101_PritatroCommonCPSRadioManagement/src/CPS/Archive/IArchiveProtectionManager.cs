using System;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive
{
    /// <summary>
    /// The protection password hash of an archive; null when the archive is not protected.
    /// </summary>
    public interface IArchiveProtectionManager
    {
        byte[] GetArchiveProtectionPasswordHash(Guid archiveId);

        void SetArchiveProtectionPasswordHash(Guid archiveId, byte[] archiveProtectionPasswordHash);
    }
}
