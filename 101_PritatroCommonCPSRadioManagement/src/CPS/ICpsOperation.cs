/*
 * Lists the archive operations of the desktop program. Several members take an archive by the Guid
 * that AddXpbaData returns. The hashing and master password checks work on plain strings or a
 * DeviceInfo.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS
{
    /// <summary>
    /// The archive work of the desktop program: the open archives (by Guid), their key-view and
    /// protection passwords, and reading and saving configurations and packages locally.
    /// </summary>
    public interface ICpsOperation
    {
        /// <summary>
        /// With the defaults, the archive is added with an empty key view password and a null
        /// protection hash; the protection manager's contract treats a null hash as unprotected.
        /// </summary>
        Guid AddXpbaData(string filePath, Radio emRadio = null, string keyViewPassword = "", byte[] archivePasswordHash = null);
        void LaunchNewApplicationToModifyConfiguration(ArchiveInfo archiveInfo, string tmpFileNamePrefix);
        /// <summary>
        /// Adds an archive built from a device info and a PBA already in memory rather than from a
        /// file.
        /// </summary>
        Guid AddXpbaData(DeviceInfo deviceInfo, PbaObject pbaObject);
        string GetKeyViewPasswordHash(Guid archiveId);
        void SetKeyViewPasswordValidatedFlag(bool isValid, Guid archiveId);
        bool IsKeyViewPasswordValid(Guid archiveId);
        byte[] GetArchiveProtectionPasswordHash(Guid archiveId);
        void SetArchiveProtectionPasswordHash(Guid archiveId, byte[] archiveProtectionPasswordHash);
        void CleanupUnusedArchiveInfos(Guid workingArchiveId);
        void RemoveXpbaData(Guid archiveId);
        void ClearArchiveManager();
        /// <summary>
        /// There are two overloads: one hashes a given password for a PasswordStatus, and the other
        /// takes only an archive Guid.
        /// </summary>
        string GeneratePasswordHash(string password, PasswordStatus passwordStatus);
        string GeneratePasswordHash(Guid archiveId);
        bool VerifyPasswordHash(string inputPassword, string passwordHash);
        bool ValidateMasterPassword(string inputPassword, DeviceInfo deviceInfo);
        ArchiveInfo QueryArchiveInfo(Guid archiveId);
        /// <summary>
        /// checkFieldExistence defaults to true. The out overload below returns the radio and file
        /// path instead of the ArchiveInfo.
        /// </summary>
        ArchiveInfo QueryArchiveInfoAndUpdateRadio(Guid archiveId, bool checkFieldExistence = true);
        void QueryArchiveInfoAndUpdateRadio(Guid archiveId, out Radio emRadio, out string filePath);
        bool QueryArchiveCodeplugDataBlocks(Guid archiveId, ushort partitionID, HashSet<ushort> codeplugBlocks);
        /// <summary>
        /// The archive's CFS model type comes back through the out parameter alongside the feature
        /// list.
        /// </summary>
        List<RadioFeature> QueryArchiveRadioFeatureList(Guid archiveId, out MatrixCfsModelType cfsModelType);
        PbaObject CreateReferencePbaWithVoiceAnnouncement(DeviceInfo deviceInfo);
        void SaveVaFilesFromPBA(DeviceInfo deviceInfo, PbaObject pbaObject);
    }
}
