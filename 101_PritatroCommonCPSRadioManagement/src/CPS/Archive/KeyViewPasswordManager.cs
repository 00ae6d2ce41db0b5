/*
 * Reads the stored key view password and reads or sets the validated flag on the ArchiveInfo held
 * by the archive manager, looked up by Guid on each call.
 */
using System;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive
{
    /// <summary>
    /// Reads and writes the key view password fields of the archives held by the archive manager.
    /// </summary>
    public class KeyViewPasswordManager : IKeyViewPasswordManager
    {
        private readonly IArchiveManager _archiveManager;

        public KeyViewPasswordManager(IArchiveManager archiveManager)
        {
            _archiveManager = archiveManager;
        }

        public string GetKeyViewPassword(Guid archiveId)
        {
            return GetArchiveInfo(archiveId).KeyViewPassword;
        }

        public void SetKeyViewPasswordValidatedFlag(bool isValid, Guid archiveId)
        {
            GetArchiveInfo(archiveId).IsKeyViewPasswordValid = isValid;
        }

        public bool IsKeyViewPasswordValid(Guid archiveId)
        {
            return GetArchiveInfo(archiveId).IsKeyViewPasswordValid;
        }

        /// <summary>
        /// A Guid the archive manager does not hold throws Cps2Exception with ArchiveGuidFail and
        /// the id, rather than returning null.
        /// </summary>
        private ArchiveInfo GetArchiveInfo(Guid archiveId)
        {
            return _archiveManager.GetArchiveInfoByGuid(archiveId)
                ?? throw new Cps2Exception(Cps2ErrorCodes.ArchiveGuidFail, archiveId.ToString());
        }
    }
}
