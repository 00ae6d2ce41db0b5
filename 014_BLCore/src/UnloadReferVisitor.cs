/*
 * Notifies reference fields affected by changed record sets. OnRecsetChanged is called for a
 * reference field whose original list of referable set types includes a changed set name. This
 * happens only when the field's current selection is flagged as a record unloaded before.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace BL.Core
{
    internal class UnloadReferVisitor : Visitor
    {
        readonly ISet<string> changedSetNameList;

        internal UnloadReferVisitor(ISet<string> setNameList)
        {
            this.changedSetNameList = setNameList;
        }


        public override void VisitField(IField field)
        {
            if (field is IRefField)
            {
                BLRefField refField = field as BLRefField;
                IList<string> referSets = refField.AvaiRefSetTypeLstOriginal;
                // The loop breaks at the first matching set name whether or not the field was
                // notified, so each field is notified at most once.
                foreach (var setName in referSets)
                {
                    if (this.changedSetNameList.Contains(setName))
                    {
                        if (refField.IsCurValueSelRecordUnloadBefore == false)
                        {
                            break;
                        }
                        refField.OnRecsetChanged();
                        break;
                    }
                }

            }
        }
    }
}
