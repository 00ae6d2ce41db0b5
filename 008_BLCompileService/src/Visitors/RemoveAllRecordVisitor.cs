/*
 * Deletes all records of each visited set, starting at index 0 and covering its full count; empty
 * sets are skipped.
 */
using System;
using System.Linq;

namespace BL.Compile.Service.Visitors
{
    class RemoveAllRecordVisitor : BL.Core.Interface.Visitor
    {
        public override void VisitRecSetHeader(BL.Core.Interface.IRecSet set)
        {
            if (set.Any())
            {
                set.DelRecords(0, set.Count());
            }
        }
    }
}
