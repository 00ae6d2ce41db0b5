/*
 * During a visit, adds records whose creation relationship marks them as newly created to the
 * change log, keyed by UUID, and then hands each record to the base visitor.
 */
using BL.Core.Interface;

namespace BL.DBUpgrade
{
    /// <summary>
    /// 将创建关系为Created或CreatedBroken的记录加入值变更日志。
    /// </summary>
    class SetRecordsToChangedVisitor : Visitor
    {
        private readonly DocChangedLog changeLog;
        public SetRecordsToChangedVisitor(DocChangedLog changeLog)
        {
            this.changeLog = changeLog;
        }

        public override void VisitRecord(IRecord set)
        {
            if (set.CreateRel == CreateRelationship.Created || set.CreateRel == CreateRelationship.CreatedBroken)
            {
                changeLog.ValueChangeRecords.Add(set.UUID, set);
            }
            // The base implementation still runs for every record, whether or not it was logged.
            base.VisitRecord(set);
        }
    }
}
