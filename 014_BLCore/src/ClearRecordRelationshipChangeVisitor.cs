/*
 * Sets the creation relationship of each visited record to Create when it is anything else.
 * Afterwards the relationship-change finder no longer reports that record.
 */
using BL.Core.Interface;

namespace BL.Core
{
    internal class ClearRecordRelationshipChangeVisitor : Visitor
    {
        public override void VisitRecord(IRecord set)
        {
            if (set.CreateRel != CreateRelationship.Create)
            {
                (set as BLRecord)._createRelationship = CreateRelationship.Create;
            }
        }
    }
}
