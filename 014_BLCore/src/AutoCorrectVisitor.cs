/*
 * Calls Reset on each field that the traversal reaches.
 */
using BL.Core.Interface;

namespace BL.Core
{
    public class AutoCorrectVisitor : Visitor
    {
        public override void VisitField(IField field)
        {
            field.Reset();
        }
    }
}
