/*
 * Walks a tree of sets and records and ends with Result false if any visited record, or any
 * non-single set, is not marked IsCurDocumentUsed; Result never returns to true.
 */
using System;
using System.Linq;

using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;

namespace BL.Core
{
    internal class PackPBAUsedPropertyVisitor : Visitor
    {
        public bool Result { get; private set; } = true;
        public override void VisitRecSet(IRecSet set)
        {
            // Only the single set node itself is exempt; VisitRecord has no such exemption.
            if (set.RecSetType == SetType.Single)
                return;
            if (!(set as BLNode).IsCurDocumentUsed)
                Result = false;
        }

        public override void VisitRecord(IRecord set)
        {
            if (!(set as BLNode).IsCurDocumentUsed)
                Result = false;
        }
    }
}
