/*
 * Reads and writes an archive's protection password hash directly on the ArchiveInfo held by the
 * archive manager, looked up by Guid on each call, so the change takes effect without adding the
 * archive again.
 */
using System;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive
{
    /// <summary>
    /// Reads and writes the protection password hash of the archives held by the archive manager.
    /// </summary>
    public class ArchiveProtectionManager : IArchiveProtectionManager
    {
        private readonly IArchiveManager _archiveManager;

        public ArchiveProtectionManager(IArchiveManager archiveManager)
        {
            _archiveManager = archiveManager;
        }

        public byte[] GetArchiveProtectionPasswordHash(Guid archiveId)
        {
            return GetArchiveInfo(archiveId).ArchiveProtectionPasswordHash;
        }

        public void SetArchiveProtectionPasswordHash(Guid archiveId, byte[] archiveProtectionPasswordHash)
        {
            GetArchiveInfo(archiveId).ArchiveProtectionPasswordHash = archiveProtectionPasswordHash;
        }

        /// <summary>
        /// An unknown Guid throws Cps2Exception with ArchiveGuidFail and the id, so neither public
        /// method reads or sets anything for a missing archive.
        /// </summary>
        private ArchiveInfo GetArchiveInfo(Guid archiveId)
        {
            return _archiveManager.GetArchiveInfoByGuid(archiveId)
                ?? throw new Cps2Exception(Cps2ErrorCodes.ArchiveGuidFail, archiveId.ToString());
        }
    }
}
