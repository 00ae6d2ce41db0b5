/*
 * Asks each visited record set to append as many records as its MinNum.
 */
using BL.Core.Interface;

namespace BL.Core
{
    internal class CreateInnerDefaultRecordsVisitor : Visitor
    {
        public override void VisitRecSet(IRecSet set)
        {
            set.AppendRecordsWiChildSet(set.MinNum);
        }
    }
}
