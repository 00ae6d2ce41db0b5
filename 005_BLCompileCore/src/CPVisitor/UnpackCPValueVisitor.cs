/*
 * Resets assumed-link reference fields whose IshItemName has a nonzero type to a new
 * IshItemName(0). Fields with other layouts, and values already of type 0, stay unchanged.
 */
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Interface.CPVisitor;
using BL.Compile.Interface.DataContract;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Core.CPVisitor
{
    internal class UnpackCPValueVisitor : CPAVisitor
    {
        private readonly IBLDocument BLDoc;

        internal UnpackCPValueVisitor(IBLDocument doc)
        {
            BLDoc = doc;
        }

        public override object VisitField(BL.Compile.Interface.ICPField field, object context)
        {
            if(field.Layout is ItemReferenceFieldLayout && 
                (field.Layout as ItemReferenceFieldLayout).Relationship == ReferenceRelationship.AssumedLink)
            {
                // Values that are not an IshItemName, including null, are left as they are.
                if(field.CPValue is BL.Compile.Interface.IshItemName && ((BL.Compile.Interface.IshItemName)field.CPValue).Type != 0)
                {
                    field.CPValue = new BL.Compile.Interface.IshItemName(0); 
                }
            }
            return context; 
        }

    }
}
