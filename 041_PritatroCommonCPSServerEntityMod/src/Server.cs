/*
 * Data contract for server-wide state. It holds the RM and product version strings and the license
 * comments. It also has separate auto-add and auto-read settings for TELTERA, ASTRO and PCR, a
 * job-mode filter flag, and the current and target data-model versions as strings. The migration
 * timestamp is nullable, so it can be left unset.
 */
using System;
using System.Runtime.Serialization;

using Newtonsoft.Json;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class Server
    {
        [DataMember]
        public string RMVersion { get; set; }

        [DataMember]
        public string ProductVersion { get; set; }

        [DataMember]
        public string AppLicenseComments { get; set; }

        [DataMember]
        public AutoAddSetting AutoAddTELTERA { get; set; }

        [DataMember]
        public AutoAddSetting AutoAddASTRO { get; set; }

        [DataMember]
        public AutoAddSetting AutoAddPCR { get; set; }

        [DataMember]
        public AutoReadSetting AutoReadTELTERA { get; set; }

        [DataMember]
        public AutoReadSetting AutoReadASTRO { get; set; }

        [DataMember]
        public AutoReadSetting AutoReadPCR { get; set; }

        [DataMember]
        public bool JobModeFilterOn { get; set; }

        [DataMember]
        public string CurrentDataModelVersion { get; set; }

        [DataMember]
        public string TargetDataModelVersion { get; set; }

        /// <summary>
        /// Null until a migration update time has been stored; this class does not fix a DateTime
        /// kind.
        /// </summary>
        [DataMember]
        public System.Nullable<DateTime> SetMigrationInProgressLastUpdateTime { get; set; }
    }
}
