using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive
{
    /// <summary>
    /// Keeps the archives in memory by their Guid. Background workers add and remove archives
    /// while the screen reads them, so every access takes the lock. Removing an archive only drops
    /// it from the store: its radio and UI configuration may still be on screen, so it is not
    /// disposed here.
    /// </summary>
    public class ArchiveManager : IArchiveManager
    {
        private readonly Dictionary<Guid, ArchiveInfo> _archiveInfos = new Dictionary<Guid, ArchiveInfo>();

        public void AddArchiveInfo(ArchiveInfo archiveInfo)
        {
            lock (_archiveInfos)
            {
                _archiveInfos[archiveInfo.Guid] = archiveInfo;
            }
        }

        public ArchiveInfo GetArchiveInfoByGuid(Guid archiveId)
        {
            lock (_archiveInfos)
            {
                _archiveInfos.TryGetValue(archiveId, out ArchiveInfo archiveInfo);
                return archiveInfo;
            }
        }

        public void RemoveArchiveInfoByGuid(Guid archiveId)
        {
            lock (_archiveInfos)
            {
                _archiveInfos.Remove(archiveId);
            }
        }

        /// <summary>
        /// Save keeps the archive's path; Save As moves it to the new path.
        /// </summary>
        public void UpdateArchiveInfo(Guid archiveId, string newPath, Radio newRadio, string newKeyViewPassword, bool isSaveAs)
        {
            var archiveInfo = GetArchiveInfoByGuid(archiveId)
                ?? throw new Cps2Exception(Cps2ErrorCodes.ArchiveGuidFail, archiveId.ToString());
            if (isSaveAs)
            {
                archiveInfo.FilePath = newPath;
            }
            archiveInfo.Radio = newRadio;
            archiveInfo.KeyViewPassword = newKeyViewPassword;
        }

        public void CleanupUnusedArchiveInfos(Guid workingArchiveId)
        {
            lock (_archiveInfos)
            {
                foreach (var archiveId in _archiveInfos.Keys.Where(id => id != workingArchiveId).ToList())
                {
                    _archiveInfos.Remove(archiveId);
                }
            }
        }

        public void Clear()
        {
            lock (_archiveInfos)
            {
                _archiveInfos.Clear();
            }
        }
    }
}
