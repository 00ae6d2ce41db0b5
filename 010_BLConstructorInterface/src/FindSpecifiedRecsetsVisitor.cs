/*
 * Gathers into BLRecsets every record set whose Name is in the constructor's list, checked each
 * time VisitRecSetHeader runs. Matching is exact and case-sensitive, and results accumulate across
 * reuse.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace BL.Constructor.Interface
{
    public class FindSpecifiedRecSetsVisitor : Visitor
    {
        public List<IRecSet> BLRecsets { get; } = new List<IRecSet>();
        private readonly List<string> _recSetNameLst;

        public FindSpecifiedRecSetsVisitor(List<string> recSetNameLst)
        {
            _recSetNameLst = recSetNameLst;
        }

        public override void VisitRecSetHeader(IRecSet set)
        {
            if (_recSetNameLst.Contains(set.Name))
            {
                BLRecsets.Add(set);
            }
        }
    }
}
