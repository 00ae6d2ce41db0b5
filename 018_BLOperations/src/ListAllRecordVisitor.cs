/*
 * Gathers every record passed to VisitRecord into AllRecords in visit order, with no filtering or
 * deduplication.
 */
using BL.Core.Interface;  
using System.Collections.Generic;

namespace BL.Operations
{  
    public class ListAllRecordVisitor : Visitor
    {
        public List<IRecord> AllRecords { get; } = new List<IRecord>();

        public override void VisitRecord(IRecord record)
        {          
            AllRecords.Add(record);
        }
    }
}
