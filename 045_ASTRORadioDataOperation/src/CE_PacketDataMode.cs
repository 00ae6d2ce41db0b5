/*
 * One-way conversion of the packet data mode list field into an entity integer: the FNE key gives
 * 0, the repeated key gives 1, the direct key gives 2, and any other key gives null.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.Common.CommonLib;

namespace ASTRO.RadioDataOperation
{
    public class CE_PacketDataMode : CE_Base_OneWay
    {
        public CE_PacketDataMode(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            :
            base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            // The checks run in a different order from the numbers they return; each is an exact
            // match, so the order does not change the result.
            string listValue = (string)(blNodes[0] as BL.Core.Interface.IListField).Value;

            if (listValue == ASTRO.RadioFeatures.Consts.DataProfGeneralPacketDataMode_A8689_Lov.ID_DIRECT.Key)
            {
                return 2;
            }

            if (listValue == ASTRO.RadioFeatures.Consts.DataProfGeneralPacketDataMode_A8689_Lov.ID_FNE.Key)
            {
                return 0;
            }

            if (listValue == ASTRO.RadioFeatures.Consts.DataProfGeneralPacketDataMode_A8689_Lov.ID_REPEATED.Key)
            {
                return 1;
            }
            return null;
        }
    }
}
