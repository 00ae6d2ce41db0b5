/*
 * Collects into LstAddRecords every visited record whose creation relationship is not Create.
 * ClearRecordRelationshipChangeVisitor resets exactly these records to Create.
 */
using System.Collections.Generic;
using BL.Core.Interface;


namespace BL.Core
{
    internal class FindRecordRelationshipChangeVisitor : Visitor
    {
        public IList<IRecord> LstAddRecords {get;} = new List<IRecord>();

        public override void VisitRecord(IRecord set)
        {
            if (set.CreateRel != CreateRelationship.Create)
            {
                LstAddRecords.Add(set);
            }
        }
    }
}
