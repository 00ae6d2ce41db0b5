/*
 * Translates the single list node's string key for the Bluetooth dial-up peer IP assignment type
 * into the numeric value of the matching list-of-values entry, one way from BL to entity model.
 * Only the dynamic and static keys are recognised.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;

using BL.RadioDataHandler.Interface;
using BL.Core.Interface;
using BL.RadioDataHandler;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioDataOperation
{
    public class CE_DataWide_BluetoothDialupNetworkingAddressesPeerIPAddressAssignmentType : CE_Base_OneWay
    {
        public CE_DataWide_BluetoothDialupNetworkingAddressesPeerIPAddressAssignmentType(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);

            string direDataWideGeneralBTDUNPeerIPAddressAssignmentTypeTarget = ((blNodes[0] as IListField).Value as string);
            
            // Keys are compared with string ==, so matching is exact and case sensitive, and the
            // matched entry's Value.Value is returned boxed.
            if (DataWideGeneralBTDUNPeerIPAddressAssignmentType_A41124_Lov.ID_DYNAMIC.Key == direDataWideGeneralBTDUNPeerIPAddressAssignmentTypeTarget)
            {
                return DataWideGeneralBTDUNPeerIPAddressAssignmentType_A41124_Lov.ID_DYNAMIC.Value.Value;
            }

            if (DataWideGeneralBTDUNPeerIPAddressAssignmentType_A41124_Lov.ID_STATIC.Key == direDataWideGeneralBTDUNPeerIPAddressAssignmentTypeTarget)
            {
                return DataWideGeneralBTDUNPeerIPAddressAssignmentType_A41124_Lov.ID_STATIC.Value.Value;
            }

            // Any other key, including null, yields null instead of a default.
            return null; //To make sure of no distort of data, no rescue action. Much less, no rescue action in CE.
        }
    }
}
