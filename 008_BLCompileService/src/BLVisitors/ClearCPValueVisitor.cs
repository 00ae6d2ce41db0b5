/*
 * Sets CPValue to null on every field the traversal visits.
 */
using BL.Core.Interface;

namespace BL.Compile.Service.BLVisitors
{
    class ClearCPValueVisitor : Visitor
    {
        public override void VisitField(IField field)
        {
            field.CPValue = null;
        }
    }
}
