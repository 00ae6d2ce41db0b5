/*
 * One-way converter that reports whether the single BL node is available. It returns false when
 * the node is tiered out and true otherwise, and it never reads the node's value.
 */
using System.Collections.Generic;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;
using BL.RadioDataHandler;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioDataOperation
{
    public class CE_RadioIdCAIEnable : CE_Default_OneWay
    {
        public CE_RadioIdCAIEnable(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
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
