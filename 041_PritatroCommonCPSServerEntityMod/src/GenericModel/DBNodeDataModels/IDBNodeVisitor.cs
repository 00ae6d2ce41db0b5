namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels
{
    /// <summary>
    /// Visitor of a DBNode tree: records and refsets are visited before and after their children.
    /// </summary>
    public interface IDBNodeVisitor
    {
        void VisitRecord_Begin(Record record);

        void VisitRecord_End(Record record);

        void VisitRefSet_Begin(RefSet refSet);

        void VisitRefSet_End(RefSet refSet);
    }
}
