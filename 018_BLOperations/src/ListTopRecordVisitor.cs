/*
 * Keeps, in visit order, only the records whose owning set has type RECSET; records from sets of
 * any other type are left out.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace BL.Operations
{  
    public class ListTopRecordVisitor : Visitor
    {
        public List<IRecord> TopRecords { get; } = new List<IRecord>();

        public override void VisitRecord(IRecord record)
        {
            if(record.RecSet.RecSetType ==  SetType.RECSET)
                TopRecords.Add(record);
        }
    }
}
