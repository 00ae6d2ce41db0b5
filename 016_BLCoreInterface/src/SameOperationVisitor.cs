/*
 * Routes VisitField, VisitRecord and VisitRecSet to one abstract SameOperation, while the root
 * node and header visits keep Visitor's empty defaults.
 */
namespace BL.Core.Interface
{
    public abstract class SameOperationVisitor : Visitor
    {
        public override void VisitField(IField field)
        {
            SameOperation(field);
        }

        public override void VisitRecord(IRecord set)
        {
            SameOperation(set);
        }

        public override void VisitRecSet(IRecSet set)
        {
            SameOperation(set);
        }

        protected abstract void SameOperation(INode node);
    }
}
