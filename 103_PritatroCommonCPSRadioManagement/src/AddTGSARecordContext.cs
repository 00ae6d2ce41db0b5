using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Data transfer model used when adding TGSA Records.
    /// </summary>
    public class AddTGSARecordContext : ContextBase
    {
        private int count = 1;
        private string systemUuid;

        /// <summary>
        /// Initializes an instance of the AddTGSARecordContext class.
        /// </summary>
        /// <param name="uuid">The system UUID.</param>
        public AddTGSARecordContext(string uuid)
        {
            this.systemUuid = uuid;
            // Count starts at 1, so generating right away yields one record.
            this.count = 1;
        }

        /// <summary>
        /// Gets or sets the number of records to add
        /// </summary>
        public int Count
        {
            get
            {
                return this.count;
            }
            set
            {
                // No range check is made. Zero or a negative count leads GenerateTGSARecords to
                // return an empty list.
                if (value != this.count)
                {
                    this.count = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("Count");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the system UUID.
        /// </summary>
        public string SystemUuid
        {
            get
            {
                return this.systemUuid;
            }
            set
            {
                if (value != this.systemUuid)
                {
                    this.systemUuid = value;
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("SystemUuid");
                    }
                }
            }
        }

        /// <summary>
        /// Generates the TGSA Records.
        /// </summary>
        /// <param name="sysUUID"></param>
        /// <returns>A list of generated records.</returns>
        public List<PCRManageSystemTGSAInfo> GenerateTGSARecords(out Guid sysUUID)
        {
            // The parse result is not checked. A null or malformed uuid leaves sysUUID as
            // Guid.Empty, and that value is stamped on every record and returned to the caller.
            Guid.TryParse(this.systemUuid, out sysUUID);
            List<PCRManageSystemTGSAInfo> tGSARecords = new List<PCRManageSystemTGSAInfo>();
            PCRManageSystemTGSAInfo PCRManageSystemTGSAInfo;
            // Each pass builds a separate record with the same defaults. For example, Count 3
            // gives three records, each with TalkGroupID 1, QueuePriority 6 and this context's
            // Validator.
            for (int i = 1; i <= this.Count; i++)
            {
                PCRManageSystemTGSAInfo = new PCRManageSystemTGSAInfo()
                {
                    QueuePriority = 6,
                    TalkGroupID = 1,
                    SystemUuid = sysUUID,
                    PriorityMonitor = false,
                    TG_Preempt = false,
                    Validator = this.Validator
                };
                tGSARecords.Add(PCRManageSystemTGSAInfo);
            }
            return tGSARecords;
        }
    }
}
