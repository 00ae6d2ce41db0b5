/*
 * Appends one record, with its child sets, to each visited record set that is empty and whose
 * product family bits overlap the document's product line.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Operations
{
    internal class DeepAddOneRecord:Visitor
    {
        public override void VisitRecSetHeader(IRecSet set)
        {
            if (set.TotalNum > 0 || ((int)set.Document.ProductLine & (int)set.ResideProductFamily) == 0)
            {
                return;
            }

            set.AppendRecordWiChildSetForSpecial();
        }
    }
}
