/*
 * Moves one list field's value between the entity model and BL: inbound, the entity value as
 * invariant text is set on the field and reported under the field's name; outbound, the field's
 * current value is returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BL.Core.Interface;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// Converts a list field: the entity model holds the choice's name, the value of the list
    /// field.
    /// </summary>
    public class CE_ListField : CE_Base
    {
        public CE_ListField(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            // A null entity value leaves the field untouched and reports no change.
            if (emValue == null)
            {
                return new Dictionary<string, object>();
            }

            SyncDataUtility.AssertOnlyOne(blNodes);
            IListField listField = blNodes[0] as IListField;
            listField.Value = Convert.ToString(emValue, CultureInfo.InvariantCulture);
            // Reports the value read back from the field after the set, not the incoming text.
            return new Dictionary<string, object> { { listField.Name, listField.Value } };
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            return (blNodes[0] as IListField).Value;
        }
    }
}
