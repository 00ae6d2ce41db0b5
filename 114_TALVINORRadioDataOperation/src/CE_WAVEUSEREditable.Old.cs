/*
 * One-way converter that yields false when the single BL node is tiered out and true otherwise.
 * Only the node's TieredOut flag matters; its stored value is ignored.
 */
using System.Collections.Generic;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;
using BL.RadioDataHandler;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;


namespace TALVINOR.RadioDataOperation
{
    public class CE_WAVEUSEREditable : CE_Default_OneWay
    {
        public CE_WAVEUSEREditable(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            if (blNodes[0].TieredOut)
            {
                return false;
            }

            return true;
        }
    }
}
