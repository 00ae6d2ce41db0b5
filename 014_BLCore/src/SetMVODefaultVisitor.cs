/*
 * For each visited field that is MVO dynamic, sets UseMVODefault when its current value is the
 * default, or resets it first when forced.
 */
using BL.Core.Interface;

namespace BL.Core
{
    internal class SetMVODefaultVisitor : Visitor
    {
        public override void VisitField(IField field)
        {
            SetMVODynamicFieldsIfMatchDefault(field);
        }

        private static void SetMVODynamicFieldsIfMatchDefault(IField field)
        {
            if (field.IsMVODynamic)
            {
                // The cast assumes every field also implements IFieldHelper.
                if ((field as IFieldHelper).IsCurValueIsDefaultValue)
                {
                    var refField = field as IRefField;
                    if (refField != null)
                    {
                        // A reference field at its default qualifies only if its current value is
                        // also the prepend value.
                        if (refField.IsCurValuePrependValue)
                        {
                            field.UseMVODefault = true; 
                        }
                    }
                    else
                    {
                        field.UseMVODefault = true; 
                    }
                }
                else if (field.IsForceMVODynamic)
                {
                    // A forced field not at its default is reset before being flagged.
                    field.Reset(true);
                    field.UseMVODefault = true; 
                }
            }
        }
    }

}
