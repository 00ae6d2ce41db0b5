/*
 * Converts one list node's string value into its entity-model value, one way, by looking it up in
 * the node's own choice map.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;

namespace ASTRO.RadioDataOperation
{
    public class CE_ListField_Str2Int : CE_Base_OneWay
    {
        public CE_ListField_Str2Int(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);

            IListField thisBlNode = blNodes[0] as IListField;

            // The raw string is looked up directly and the map's result is returned as is.
            return thisBlNode.ValueChoiceMap.FindCPValueByStringValueDirectly(thisBlNode.Value);
        }
    }
}
