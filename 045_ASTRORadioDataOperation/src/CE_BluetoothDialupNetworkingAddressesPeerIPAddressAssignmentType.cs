/*
 * One-way conversion of a peer IP address assignment list field into an entity integer: the
 * dynamic key gives 0, the static key gives 1, and any other key gives null.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.Common.CommonLib;

namespace ASTRO.RadioDataOperation
{
    public class CE_BluetoothDialupNetworkingAddressesPeerIPAddressAssignmentType : CE_Base_OneWay
    {
        public CE_BluetoothDialupNetworkingAddressesPeerIPAddressAssignmentType(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            :
            base(ce_Creater, thisMapOfSyncItem)
        {
        }
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            // The single node must be a list field whose value is a string key, and each match
            // below is an exact string comparison.
            string listValue = (string)(blNodes[0] as BL.Core.Interface.IListField).Value;
            if (listValue == ASTRO.RadioFeatures.Consts.DataProfilesGeneralBTDUNPeerIPAddressAssignmentType_A41128_Lov.ID_DYNAMIC.Key)
            {
                return 0;
            }

            if (listValue == ASTRO.RadioFeatures.Consts.DataProfilesGeneralBTDUNPeerIPAddressAssignmentType_A41128_Lov.ID_STATIC.Key)
            {
                return 1;
            }
            return null;
        }

    }
}
