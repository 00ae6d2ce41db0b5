/*
 * Collects visited sets whose DefRecord has a child with the given name. The template is checked,
 * not the records, so a set with no records still matches.
 */
using System.Collections.Generic;

namespace BL.Compile.Service.Visitors
{
    class FindRecsetByFieldVisitor : BL.Core.Interface.Visitor
    {
        public List<BL.Core.Interface.IRecSet> FoundRS { get; } = new List<BL.Core.Interface.IRecSet>();

        private readonly string _fieldName;

        internal FindRecsetByFieldVisitor(string fieldName)
        {
            this._fieldName = fieldName;
        }

        public override void VisitRecSetHeader(BL.Core.Interface.IRecSet set)
        {
            if ((set as BL.Core.Interface.IRecSetInternal).DefRecord.GetChild(this._fieldName) != null)
            {
                FoundRS.Add(set);
            }
        }
    }
}
