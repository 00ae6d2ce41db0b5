/*
 * Flat transfer object that gathers everything about one job and its target device into a single
 * serializable value: job identity and status, device identity, firmware and codeplug details,
 * credentials, network and system info, and a list of task summaries. It is not an IEntity, so it
 * has none of the copy or compare helpers. Data contract serialization keeps object references,
 * while the JsonObject attribute turns off Json.NET reference tracking, so JSON output repeats
 * shared objects instead of emitting reference markers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.SystemInventoryModel;
using Newtonsoft.Json;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    [JsonObject(IsReference = false)]
    public class JobSummary
    {
        /// <summary>
        /// A public field rather than a property; DataMember and JsonProperty both include it in
        /// serialized output.
        /// </summary>
        [DataMember]
        [JsonProperty]
        public int? SessionID;

        /// <summary>
        /// One task of the job, given by Uuid, TaskType and a Parameters string; it repeats the
        /// outer class's serialization settings.
        /// </summary>
        [Serializable]
        [DataContract(IsReference = true)]
        [JsonObject(IsReference = false)]
        public class TaskSummary
        {
            [DataMember]
            public Guid Uuid { get; set; }

            [DataMember]
            public TaskType TaskType { get; set; }

            [DataMember]
            public string Parameters { get; set; }
        }

        [DataMember]
        public Guid JobUuid { get; set; }

        [DataMember]
        public string JobName { get; set; }

        [DataMember]
        public JobType JobType { get; set; }

        /// <summary>
        /// Non-nullable DateTime, unlike Job.CreatedDate, which is DateTime?.
        /// </summary>
        [DataMember]
        public DateTime CreatedDate { get; set; }

        [DataMember]
        public JobStatus JobStatus { get; set; }

        [DataMember]
        public CruncherStatus CruncherStatus { get; set; }

        [DataMember]
        public Guid? RadioCurrentCodeplugUuid { get; set; }

        [DataMember]
        public string DeviceID { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public string ModelNumber { get; set; }

        [DataMember]
        public string CodeplugVersion { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// Raw file bytes carried inline, so the summary grows with the size of the file.
        /// </summary>
        [DataMember]
        public byte[] UEFileContent { get; set; }

        [DataMember]
        public string FirmwareVer { get; set; }

        [DataMember]
        public bool? Matrix2ARSSuppression { get; set; }

        [DataMember]
        public int? Matrix2SwitchoverDelayTimer { get; set; }

        [DataMember]
        public Guid? PbaFileUuid { get; set; }

        [DataMember]
        public string RadioAlias { get; set; }

        [DataMember]
        public int? CAI { get; set; }

        [DataMember]
        public int? RadioID { get; set; }

        /// <summary>
        /// RegionName and LinkType are nullable enums, so an unset value serializes as null rather
        /// than as the enum's zero member.
        /// </summary>
        [DataMember]
        public RegionName? RegionName { get; set; }

        [DataMember]
        public KeySummary MatrixOTAPKey { get; set; }

        /// <summary>
        /// No constructor sets this, so it is null until assigned.
        /// </summary>
        [DataMember]
        public List<TaskSummary> Tasks { get; set; }

        [DataMember]
        public string FeaturesExchangeData { get; set; }

        [DataMember]
        public string ForeignIP { get; set; }

        /// <summary>
        /// A plain int rather than an enum, so its values are not named here.
        /// </summary>
        [DataMember]
        public int ConnectionMethod { get; set; }

        [DataMember]
        public byte[] TimeStamp { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string NewPassword { get; set; }

        [DataMember]
        public bool? UpgradeAbility { get; set; }

        [DataMember]
        public LinkType? LinkType { get; set; }

        [DataMember]
        public SystemInfo LESystemInfo { get; set; }

        [DataMember]
        public string RRPLogicalID { get; set; }

        /// <summary>
        /// Same SystemInfo type as LESystemInfo, held separately for DMR3.
        /// </summary>
        [DataMember]
        public SystemInfo DMR3SystemInfo { get; set; }

        [DataMember]
        public string DMR3ControllerIP { get; set; }

        [DataMember]
        public string DMR3ControllerUDPPort { get; set; }

        [DataMember]
        public string DeviceIP { get; set; }

        [DataMember]
        public bool? IsSROJob { get; set; }

        [DataMember]
        public string HostName { get; set; }

        [DataMember]
        public bool? IsFwdlTalkgroupXcmpCompleted { get; set; }

        [DataMember]
        public bool? IsFwdlCodeplugWriteCompleted { get; set; }

        [DataMember]
        public int? FwdlDownloadProgress { get; set; }//DP Progress fot fwdl job.

        [DataMember]
        public int? DataGroupRadioAssignmentID { get; set; }
        [DataMember]
        public int? GroupDataJobId { get; set; }//The Old Job ID
        /// <summary>
        /// Revert Codeplug File
        /// </summary>
        [DataMember]
        public Guid? FwdlRevertCodeplugFileUuid { get; set; }
        /// <summary>
        /// Revert Session ID
        /// </summary>
        [DataMember]
        public int? FwdlRevertSessionId { get; set; }

        [DataMember]
        public int? FwdlFirmwareFlavorType { get; set; }

        [DataMember]
        public int? FwdLanguagePack { get; set; }

        [DataMember]
        public string FwdLanguagePackVersion { get; set; }

        [DataMember]
        public int? WacnID { get; set; }

        [DataMember]
        public Guid? LastSetJobUUId { get; set; }
        [DataMember]
        public string JobDescriptor { get; set; }
    }
}
