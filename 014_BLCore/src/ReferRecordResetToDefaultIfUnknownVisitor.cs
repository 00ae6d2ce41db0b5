/*
 * Resets each reference field whose selection points at an unavailable record or an invalid index;
 * all other fields are left alone.
 */
using BL.Core.Interface;

namespace BL.Core
{
    internal class ReferRecordResetToDefaultIfUnknownVisitor : Visitor
    {
        public override void VisitField(IField field)
        {
            if (!(field is IRefField))
            {
                return;
            }

            BLRefField rf = field as BLRefField;
            if (rf.isCurValueSelRecodUnAvailable
                || rf.IsCurValueIsInvalidIndex)
            {
                // If Reset(true) leaves the value unchanged, the field is set to the
                // no-valid-selection key so the stale value does not remain.
                string originVal = rf.Value;
                rf.Reset(true);
                if (rf.Value == originVal)
                {
                    rf.Value = BlElementsConst.NoValidSelection.Key;
                }
            }
        }
    }
}
