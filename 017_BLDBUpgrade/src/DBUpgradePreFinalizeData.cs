/*
 * Holds the pre-save snapshot passed from DBNodeFinalize.GetPreData to ProcessSaveData. It keeps
 * each collected record keyed by UUID with its set name and parent summary, and each reference
 * field the latest structure drops, with its host record.
 */
using System.Collections.Generic;

using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.DBUpgrade
{
    class DeletedReferenceField
    {
        public DBRefField Field
        {
            get; set;
        }

        public RecordSummary HostRecord
        {
            get; set;
        }
    }

    class RecordInfo
    {
        public string Name
        {
            get; set;
        }
        public Record Record
        {
            get; set;
        }
        public RecordSummary ParentRecord
        {
            get; set;
        }
    }

    
    public class DBUpgradePreFinalizeData
    {
        internal DBUpgradePreFinalizeData()
        {
            this.DeletedReferenceFields = new List<DeletedReferenceField>();
            this.AllRecords = new Dictionary<string, RecordInfo>();
        }

        internal List<DeletedReferenceField> DeletedReferenceFields
        {
            get; set;
        }

        /// <summary>
        /// Keyed by record UUID; GetPreData fills it with Dictionary.Add, so each UUID can appear
        /// only once.
        /// </summary>
        internal Dictionary<string,RecordInfo> AllRecords
        {
            get;set;
        }
    }
}
