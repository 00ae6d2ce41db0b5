/*
 * Looks up a record set by name through the set header callbacks and keeps the first match in
 * traversal order. Any later set with the same name is ignored. FoundRecset stays null if nothing
 * matched, and fields are never considered.
 */
using BL.Core.Interface;

namespace BL.Core
{
    internal class FindRecsetVisitor : Visitor
    {
        private readonly string _recsetName;

        public IRecSet FoundRecset { get; private set; }

        public FindRecsetVisitor(string recsetName)
        {
            _recsetName = recsetName;
        }

        public override void VisitRecSetHeader(IRecSet set)
        {
            if (FoundRecset != null)
            {
                return;
            }

            if (set.Name != _recsetName)
            {
                return;
            }

            FoundRecset = set;
        }

    }
}
