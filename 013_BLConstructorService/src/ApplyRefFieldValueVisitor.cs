/*
 * Resets reference fields of directly created records to their default value when that value is
 * neither a unique record identifier nor one of the field's unique prepend keys. Global references
 * are left alone. Before the field itself is reset, each field named on its master field path gets
 * the same check and reset.
 */
namespace BL.Constructor.Service
{
    using BL.Core.Interface;

    /// <summary>
    /// ApplyRefFieldValueVisitor
    /// </summary>
    public class ApplyRefFieldValueVisitor : Visitor
    {
        /// <summary>
        /// VisitField
        /// </summary>
        /// <param name="field">field</param>
        public override void VisitField(IField field)
        {
            var refField = field as IRefField;
            if (refField == null || (refField.Parent as IRecord).CreateRel != CreateRelationship.DirectCreate)
            {
                return;
            }

            if (refField.GlobalRefer)
            {
                return;
            }

            if (!refField.Value.IsUnqiueRecordIdentifier() && !refField.UniquePrependKeys.Contains(refField.Value))
            {
                IRefField secondRefField = refField;
                if (refField.MasterFieldPath != null)
                {
                    IRecord secondRecord = refField.Parent as IRecord;

                    foreach (var pth in refField.MasterFieldPath)
                    {
                        // Each path is resolved from the field's own parent record, not from the
                        // field found in the previous step; a node that is not a ref field is
                        // skipped.
                        secondRefField = secondRecord.GetNode(pth) as IRefField;
                        if (secondRefField != null && !secondRefField.Value.IsUnqiueRecordIdentifier() && !secondRefField.UniquePrependKeys.Contains(secondRefField.Value))
                        {
                            secondRefField.Value = secondRefField.Default;
                        }
                    }
                }

                refField.Value = refField.Default;
            }
        }
    }
}
