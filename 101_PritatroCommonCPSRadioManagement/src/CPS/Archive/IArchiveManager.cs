using System;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive
{
    /// <summary>
    /// Holds the archives in use, by their Guid.
    /// </summary>
    public interface IArchiveManager
    {
        void AddArchiveInfo(ArchiveInfo archiveInfo);

        /// <summary>
        /// Returns null when no archive is held under the id.
        /// </summary>
        ArchiveInfo GetArchiveInfoByGuid(Guid archiveId);

        void RemoveArchiveInfoByGuid(Guid archiveId);

        void UpdateArchiveInfo(Guid archiveId, string newPath, Radio newRadio, string newKeyViewPassword, bool isSaveAs);

        /// <summary>
        /// Removes every archive but the working one.
        /// </summary>
        void CleanupUnusedArchiveInfos(Guid workingArchiveId);

        void Clear();
    }
}
