/*
 * Appends every field the traversal reaches to the caller's list, in visit order and without
 * de-duplication.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace BL.Core
{
    internal class GetSubFieldListVisitor : Visitor
    {
        readonly IList<IField> fieldList;

        internal GetSubFieldListVisitor(IList<IField> fieldLst)
        {
            this.fieldList = fieldLst;
        }

        public override void VisitField(IField field)
        {
            fieldList.Add(field);
        }
    }
}
