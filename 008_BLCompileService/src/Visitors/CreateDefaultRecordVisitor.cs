/*
 * Leaves every visited set with exactly one record. If there is more than one, all are deleted and
 * one is appended without child sets; an empty set gets one, and a single record is kept.
 */
using System;
using System.Linq;

namespace BL.Compile.Service.Visitors
{
    class CreateDefaultRecordVisitor : BL.Core.Interface.Visitor
    {
        public override void VisitRecSetHeader(BL.Core.Interface.IRecSet set)
        {
            if (set.Count() > 1)
            {
                System.Diagnostics.Trace.WriteLine("structure config exceed 1 record. " + set.FullName);
                set.DelAllRecords();
            }

            if (!set.Any())
            {
                set.AppendRecordWoChildSet();
                System.Diagnostics.Trace.WriteLine("Add one Record : " + set.Last().FullName);
            }
        }
    }
}
