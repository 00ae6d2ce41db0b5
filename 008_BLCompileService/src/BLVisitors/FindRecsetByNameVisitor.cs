/*
 * Collects every visited set whose name equals the given name, case-sensitively, so same-named
 * sets across the tree all end up in FoundRecSets.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace BL.Compile.Service.BLVisitors
{
    class FindRecsetByNameVisitor : Visitor
    {
        private readonly string SetName;
        public List<IRecSet> FoundRecSets = new List<IRecSet>();

        internal FindRecsetByNameVisitor(string setName)
        {
            SetName = setName;
        }

        public override void VisitRecSetHeader(IRecSet set)
        {
            if (set.Name == SetName)
            {
                FoundRecSets.Add(set);
            }
        }
    }
}
