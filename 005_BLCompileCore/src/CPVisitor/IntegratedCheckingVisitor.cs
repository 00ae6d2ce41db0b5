/*
 * Checks that every visited CP field has a field of the same name somewhere in the BL document,
 * and throws ArgumentOutOfRangeException for the first that does not.
 */
using BL.Compile.Core.BLVisitor;
using BL.Compile.Definitions;
using BL.Compile.Interface.CPVisitor;
using BL.Core.Interface;
using System;
using System.Globalization;

namespace BL.Compile.Core.CPVisitor
{
    internal class IntegratedCheckingVisitor : CPAVisitor
    {
        private readonly IBLDocument blDoc;

        public IntegratedCheckingVisitor(IBLDocument doc)
        {
            blDoc = doc;
        }
        public override object VisitField(BL.Compile.Interface.ICPField field, object context)
        {
            // Each CP field starts a full walk of the BL tree from Root, so the cost grows with
            // fields times BL nodes.
            using (var vistor = new BLFindFieldVisitor(field.FieldName))
            {
                blDoc.Root.Accept(vistor);
                if (!vistor.Found)
                {                    
                    throw new ArgumentOutOfRangeException("field",
                        string.Format(CultureInfo.InvariantCulture, "Cannot find CP field {0} in BLDocument", field.FieldName)); 
                }
            }
            return context; 
        }
    }
}
