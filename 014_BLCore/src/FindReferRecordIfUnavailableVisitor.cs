/*
 * Appends to the caller's list every reference field whose current value points at a selected
 * record flagged as unavailable; other fields are skipped. The list belongs to the caller, so
 * results build up if one list is reused across traversals.
 */
using BL.Core.Interface;
using System.Collections.Generic;


namespace BL.Core
{
    internal class FindReferRecordIfUnavailableVisitor : Visitor
    {
        private readonly List<IRefField> foundRefFields = null;
        public FindReferRecordIfUnavailableVisitor(List<IRefField> refFields)
        {
            this.foundRefFields = refFields;
        }

        public override void VisitField(IField field)
        {
            IRefField rf = field as IRefField;

            if (rf == null)
     			return;

            if ((field as BLRefField).isCurValueSelRecodUnAvailable)
            {
                foundRefFields.Add(rf);
            }
        }
    }
}
