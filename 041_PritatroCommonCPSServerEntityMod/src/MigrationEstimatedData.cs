/*
 * Reports a migration estimate: the free disk space needed with and without history PBA data, the
 * total time spent, the job-history time without PBA, and a per-migration breakdown of name, count
 * and time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true), Serializable]
    public class MigrationEstimatedData
    {
        [DataMember]
        public Double FreeDiskRequiresWithoutHistroyPBA { get; set; }

        [DataMember]
        public Double FreeDiskRequiresWithHistroyPBA { get; set; }

        [DataMember]
        public TimeSpan TotelSpentTime { get; set; }

        [DataMember]
        public TimeSpan TotelSpentTimeJobHistoryWithoutPBA { get; set; }

        /// <summary>
        /// Nothing initializes this list, so it is null until a caller assigns it.
        /// </summary>
        [DataMember]
        public List<MigrationSpentTimeDetail> MigrationSpentTimeDetails { get; set; }
    }

    [DataContract(IsReference = true), Serializable]
    public class MigrationSpentTimeDetail
    {
        [DataMember]
        public String MigrationName { get; set; }

        [DataMember]
        public Int32 Count { get; set; }

        [DataMember]
        public TimeSpan SpentTime { get; set; }
    }
}
