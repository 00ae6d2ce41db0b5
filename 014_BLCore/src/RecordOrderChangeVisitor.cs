/*
 * Detects reordered records in two passes. RecordOrderBackUpVisitor first saves each record's
 * current RecNum as its load-time number. RecordOrderChangeVisitor, run later, collects by UUID
 * the records whose RecNum now differs from that saved number.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;

namespace BL.Core
{
    internal class RecordOrderBackUpVisitor : Visitor
    {
        public override void VisitRecord(IRecord set)
        {
           (set as BLRecord)._LoadRecNum = set.RecNum;
        }
    }

    internal class RecordOrderChangeVisitor : Visitor
    {
        public Dictionary<string,IRecord> OrderChangedRecords { get; set; } = new Dictionary<string, IRecord>();
        public override void VisitRecord(IRecord set)
        {
            BLRecord rds = set as BLRecord;
            if (rds.Document.DocMode == DocMode.Offline && (rds.RecSet.RecSetType != SetType.Dynamic))
                return; //离线模式排序变更保存时不提示用户
            // Only records with Create or EncryptCreate status in sets without a fixed nature type
            // are compared. For example, a record saved at position 2 and now at 0 is reported.
            if (rds.CreateRel == CreateRelationship.Create || rds.CreateRel == CreateRelationship.EncryptCreate)
            {
                if (rds.RecSet.RecSetNatureType != NatureType.FIXED_SET_NO_DB_WRITE && rds.RecSet.RecSetNatureType != NatureType.FIXED_SET_WITH_DB_WRITE)
                    if (rds._LoadRecNum != rds.RecNum)
                        OrderChangedRecords.Add(rds.UUID, set);
            }

        }
    }
}
