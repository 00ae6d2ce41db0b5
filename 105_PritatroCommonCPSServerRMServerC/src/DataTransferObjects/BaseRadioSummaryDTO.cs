/*
 * Holds the summary members that each derived radio summary inherits: identity strings such as
 * device id, serial, model and alias, group Guid and name, template and configuration names,
 * codeplug, firmware and bundle versions, the last job's name, status and type, change and upgrade
 * indicators, comments, programming and contact dates, and IP programming system, provisioning,
 * work mode and PAC details.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    /// <summary>
    /// Common fields for APXRadioSummaryDTO, MatrixRadioSummaryDTO and TELTERARadioSummaryDTO. A member
    /// added here appears in all three.
    /// </summary>
    public class BaseRadioSummaryDTO
    {
        #region Common fields

        public string DeviceID { get; set; }
        public Guid? GroupUuid { get; set; }
        /// <summary>
        /// Subclasses inherit SerialNumber and RadioAlias from here rather than declaring their
        /// own.
        /// </summary>
        public string SerialNumber { get; set; }
        public string ModelNumber { get; set; }
        public string RadioAlias { get; set; }
        public string TemplateName { get; set; }
        public string ConfigurationName { get; set; }
        public string CodeplugVersion { get; set; }
        public string FirmwareVersion { get; set; }
        public string BBFBundleVersion { get; set; }
        /// <summary>
        /// RadioStatus is int? here, so a null status is distinct from 0.
        /// </summary>
        public int? RadioStatus { get; set; }
        public string LastJobName { get; set; }
        public JobStatus? JobStatus { get; set; }
        public JobType? JobType { get; set; }
        public int? ProductFamily { get; set; }
        public int? ChangeIndicator { get; set; }
        public string Comments { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// Both dates are nullable, so a summary that has no programming or contact time keeps null
        /// instead of a default date.
        /// </summary>
        public DateTime? LastProgrammedDate { get; set; }
        public bool? UpgradeAbility { get; set; }
        public IPProgramSystemType? IPProgramSystemType { get; set; }
        public string IPProgramSystemAlias { get; set; }
        public string ProvisioningName { get; set; }
        public WorkMode WorkMode { get; set; }
        public string CFS { get; set; }
        public bool? IsHasPba { get; set; }
        public PacIdentifier PacIdentifier { get; set; }
        public DateTime? LastContactTime { get; set; }

        #endregion
    }
}
