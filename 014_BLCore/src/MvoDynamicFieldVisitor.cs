/*
 * Collects into Result every traversed field whose IsMVODynamic flag is set, and passes over every
 * other node. Callers read Result after Accept.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace BL.Core
{
    internal class MvoDynamicFieldVisitor : SameOperationVisitor
    {
        public IList<IField> Result = new List<IField>();

        protected override void SameOperation(INode node)
        {
            if (!(node is IField))
            {
                return;
            }
            IField fld = node as IField;
            if (fld.IsMVODynamic)
            {
                Result.Add(fld);
            }
        }
    }
}
