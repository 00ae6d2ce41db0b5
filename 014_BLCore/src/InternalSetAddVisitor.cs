/*
 * Fills each visited record set with DefaultNum new records cloned from its default record. Each
 * new record has its string and list values cleared, a fresh UUID and LoadCreate status. A new
 * instance then runs on each new record, so nested sets are filled the same way at any depth.
 */
using BL.Core.Interface;

namespace BL.Core
{
    internal class InternalSetAddVisitor : Visitor
    {
        public override void VisitRecSet(IRecSet set)
        {
            var internalRecSet = set as BLRecSet;

            int minNum = internalRecSet.DefaultNum;

            for (int i = 0; i < minNum; i++)
            {
                BLRecord newRecord = ((set as BLRecSet).defRecord.Clone() as BLRecord);
                RecSetOperation.ClearValueOfNewRecord(newRecord);
                newRecord.ResetUuid();
                newRecord._createRelationship = CreateRelationship.LoadCreate;
                // The number is TotalNum before the add, so record numbers follow the set's
                // current count.
                newRecord.RecNum = internalRecSet.TotalNum;
                newRecord.Parent = internalRecSet;
                internalRecSet.AddRecord(newRecord);
                using (Visitor V = new InternalSetAddVisitor())
                {
                    newRecord.Accept(V);
                }
            }
        }
    }
}
