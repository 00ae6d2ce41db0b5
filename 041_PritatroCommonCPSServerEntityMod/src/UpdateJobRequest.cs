/*
 * Request contract carrying job update data: a target file, firmware versions, a session id and a
 * connection method. It also has job-kind flags for OTAP, Wi-Fi and firmware download,
 * firmware-download progress flags and group ids, and language pack and MACE details. Nullable
 * ints mark values that may be absent, while every bool flag defaults to false.
 */
using System;
using System.Runtime.Serialization;

using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class UpdateJobRequest
    {
        [DataMember]
        public System.Guid FileUuid { get; set; }

        [DataMember]
        public string FirmwareVer { get; set; }

        [DataMember]
        public string PrevFirmwareVer { get; set; }

        [DataMember]
        public int SessionID { get; set; }

        [DataMember]
        public bool UpgradeAbility { get; set; }

        [DataMember]
        public bool IsOTAPJob { get; set; }

        /// <summary>
        /// Typed as the ConnectionMethod enum here, whereas ReadWriteJobContainer stores a
        /// connection method as a plain int.
        /// </summary>
        [DataMember]
        public ConnectionMethod ConnectionMethod { get; set; }

        [DataMember]
        public bool IsWiFiJob { get; set; }

        [DataMember]
        public bool IsFWDLJob { get; set; }

        [DataMember]
        public bool IsFWDLTalkgroupXcmpComplete { get; set; }

        [DataMember]
        public bool IsFWDLCodeplugWriteComplete { get; set; }

        [DataMember]
        public string PhysicalSerialNumber { get; set; }

        [DataMember]
        public System.Nullable<int> GdgJobRadioProgress { get; set; }

        [DataMember]
        public bool isGdgJobCompleted { get; set; }

        [DataMember]
        public System.Nullable<int> DataGroupRadioAssignmentID { get; set; }

        [DataMember]
        public System.Nullable<int> FwdlGroupDataJobId { get; set; }

        [DataMember]
        public bool IsFwdlRestartJob { get; set; }

        [DataMember]
        public System.Nullable<int> FwdlFirmwareFlavorType { get; set; }

        [DataMember]
        public System.Nullable<int> FwdLanguagePack { get; set; }

        [DataMember]
        public string FwdLanguagePackVersion { get; set; }

        [DataMember]
        public string MaceType { get; set; }

        [DataMember]
        public string MaceVersion { get; set; }

        /// <summary>
        /// WDate and SMADate are single bytes, so each holds 0 to 255.
        /// </summary>
        [DataMember]
        public byte WDate { get; set; }

        [DataMember]
        public byte SMADate { get; set; }
    }
}
