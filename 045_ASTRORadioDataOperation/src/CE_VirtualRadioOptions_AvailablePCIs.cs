/*
 * Lists the supported PCIs of the whole document that holds the single node and returns them
 * converted by PCIMack.ConvertTo.
 */
using System.Collections.Generic;
using ASTRO.RadioFeatures.Utility;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;

namespace ASTRO.RadioDataOperation
{
    public class CE_VirtualRadioOptions_AvailablePCIs:CE_Base_OneWay
    {
        public CE_VirtualRadioOptions_AvailablePCIs(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
			: base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);

            // Only the node's Document is used; the node's own value is never read.
            List<int> values = PCIMack.EnumPCIs(blNodes[0].Document, PCIMack.Condition.SupportedPCIs);
            return PCIMack.ConvertTo(values);
        }
    }
}
