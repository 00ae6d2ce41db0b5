using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Job to read or write one radio. Tasks holds the steps of the job, and UserDefersAllowed
    /// starts unlimited.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class ReadWriteJob : Job
    {
        /// <summary>
        /// Sentinel for UserDefersAllowed. Code that counts defers must treat -1 as no limit and
        /// never decrement it.
        /// </summary>
        private const int InfiniteUserDefersValue = -1;

        public ReadWriteJob()
        {
            this.Tasks = new List<Task>();
            // Set in the constructor, so a new job always allows unlimited defers unless changed;
            // a null value is a different state from -1.
            this.UserDefersAllowed = InfiniteUserDefersValue;
        }

        #region EntityModel Props

        [DataMember]
        public Guid? RadioUuid { get; set; }

        [DataMember]
        public Guid? CodeplugUuid { get; set; }

        [DataMember]
        public string DeviceID { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public int? ConnectionMethod { get; set; }

        [DataMember]
        public int? SessionId { get; set; }

        /// <summary>
        /// Primary key
        /// </summary>
        [DataMember]
        public int AutoID { get; set; }

        /// <summary>
        /// FeaturesExchangeData
        /// </summary>
        [NotMapped]
        [DataMember]
        public string FeaturesExchangeData { get; set; }

        /// <summary>
        /// Encrypted Features Exchange Data used for MCPRO
        /// </summary>
        [DataMember]
        public string FeaturesExchangeDataEncrypt { get; set; }

        [DataMember]
        public int? MaxAttemptsInJob { get; set; }

        [DataMember]
        public Guid? RelatedWriteNoSwitchOverJobUuid { get; set; }

        [DataMember]
        public DateTime? ScheduleStartDate { get; set; }

        [DataMember]
        public DateTime? ScheduleEndDate { get; set; }

        [DataMember]
        public ImportOption? ReadRadioOption { get; set; }

        /// <summary>
        /// Job name for UI to identify job
        /// </summary>
        [DataMember]
        public string JobName { get; set; }

        /// <summary>
        /// IsRestoreJob
        /// </summary>
        [DataMember]
        public bool IsRestoreJob { get; set; }

        /// <summary>
        /// Custom Key for calculating encrypted password for write
        /// </summary>
        [DataMember]
        public string PCRKeysIdAndValue { get; set; }

        #endregion

        #region Navigation Props Navigation

        /// <summary>
        /// Not nullable, so a job with no old template carries Guid.Empty rather than null.
        /// </summary>
        [DataMember]
        public Guid OldTemplateUuid { get; set; }

        #endregion

        #region Other Props

        [DataMember]
        public string OldTemplateName { get; set; }

        /// <summary>
        /// Convertion Configuration Uuid
        /// </summary>
        [DataMember]
        public Guid? ConvertionConfigurationUuid { get; set; }

        /// <summary>
        /// Job Status Update Time
        /// </summary>
        [DataMember]
        public DateTime? JobStatusUpdateTime { get; set; }

        /// <summary>
        /// Nullable, so null is kept apart from an explicit false.
        /// </summary>
        [DataMember] 
        public bool? AutoRevertRunningToPending { get; set; }

        #endregion

        #region Navigation Props Virtual

        [DataMember]
        public virtual Codeplug Codeplug { get; set; }

        [DataMember]
        public virtual Radio Radio { get; set; }

        /// <summary>
        /// Created empty in the constructor; Entity Framework may replace this list with its own
        /// collection when it loads the job.
        /// </summary>
        [DataMember]
        public virtual List<Task> Tasks { get; set; }

        [DataMember]
        public bool? IsSROJob { get; set; }

        /// <summary>
        /// HostName 
        /// </summary>
        [DataMember]
        public string HostName { get; set; }

        /// <summary>
        /// UDA 
        /// </summary>
        [DataMember]
        public int? UserDefersAllowed { get; set; }

        /// <summary>
        /// Fwdl/lw/tw Specific Job Status - indicator for talkgroup xcmp status complete. 
        /// Keep here because we need to use first LW update channel to calculate session id.
        /// </summary>
        [DataMember]
        public bool? IsFwdlTalkgroupXcmpCompleted { get; set; }

        /// <summary>
        /// Fwdl/lw/tw Specific Job Status - indicator for codeplug write complete.
        /// don't put in task level, because this is begining status
        /// </summary>
        [DataMember]
        public bool? IsFwdlCodeplugWriteCompleted { get; set; }

        /// <summary>
        /// Fwdl Download progress
        /// </summary>
        [DataMember]
        public int? FwdlDownloadProgress { get; set; }

        /// <summary>
        /// Dynamic Regrouping JobId used by TOC for creating corresponding tasks
        /// 0: means no dynamic regrouping. > 0: there is dynamic regrouping
        /// </summary>
        [DataMember]
        public int? GroupDataJobId { get; set; }

        /// <summary>
        /// Statically Regrouping radio assignment ID: -1 no match assignment, >=0 ZoneAssignment Id
        /// </summary>
        [DataMember]
        public int? DataGroupRadioAssignmentID { get; set; }

        /// <summary>
        /// Keep FwdlRevertCodeplug File Uuid for revert when download failed
        /// </summary>
        [DataMember]
        public System.Guid? FwdlRevertCodeplugFileUuid { get; set; }

        /// <summary>
        /// Keep FwdlRevertCodeplug Session Id for revert when download failed
        /// </summary>
        [DataMember]
        public int? FwdlRevertSessionId { get; set; }
        /// <summary>
        /// 0x40EB
        /// Keep firmware flavorType selection
        /// </summary>
        [DataMember]
        public int? FwdlFirmwareFlavorType { get; set; }
        /// <summary>
        /// 0x40EB
        /// FWDL language pack type
        /// </summary>
        [DataMember]
        public int? FwdLanguagePack { get; set; }
        /// <summary>
        /// 0x40EB
        /// FWDL language pack Version
        /// </summary>
        [DataMember]
        public string FwdLanguagePackVersion { get; set; }
        /// <summary>
        /// Fwdl Work order base codeplug ID
        /// </summary>
        [DataMember]
        public string BaseCodeplugId { get; set; }
        #endregion
    }
}
