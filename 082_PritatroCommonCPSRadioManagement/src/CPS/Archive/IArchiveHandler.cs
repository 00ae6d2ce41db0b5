/*
 * Declares the operations on the configuration of an open archive. Archives are picked by their
 * GUID for building, refreshing and marking as changed, while saving works on a given UI
 * configuration and file path.
 */
using System;
using Pritatro.Common.LogUtility.PerformanceMeasurement;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

    /// <summary>
    /// Builds, shows, saves and marks as changed the configuration of an open archive.
    /// </summary>
    public interface IArchiveHandler
    {
        void BuildConfigurationForArchive(Guid archiveGuid, IPerformanceMeasurer parentMeasurer = null, bool needAutoCorrect = false, bool checkFieldExistence = true);

        void RefreshUi(Guid archiveGuid);

        /// <summary>
        /// When the caller gives no passwords, an empty key-view password and null archive
        /// protection bytes are passed.
        /// </summary>
        bool SaveConfiguarationAsExtendedArchiveFormat(Configuration uiConfig, string filePath, string keyViewPassword = "", byte[] archiveProtectionPass = null);

        void SetModifyFlagForArchive(Configuration configuration);
    }
}
