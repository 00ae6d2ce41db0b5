/*
 * Validates a zone item placed in a CapacityPlusDataList. The checks run in a fixed order and stop
 * at the first failure, each sending its own error code through SendInvalidError and returning
 * false. The item's ZP_PERSIT reference must name the CONVENTION_REF set, the referenced
 * personality must resolve, and that personality's CP_PERSTYPE must be CAPPLUSDATACONV.
 */
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using BL.Core.Interface;
using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusDataListItems
{
    #region CapacityPlusDataListItems Set
    [ConstraintSettingClass(CapacityPlusDataListItems.CONSTRL_CAPACITYPLUSDATALISTITEMS, ConstraintLevel.ReferenceField)]
    public static class CapacityPlusDataListItems_External
    {
        #region other constraints for fields in CapacityPlusDataListItems

        [HostNode(CapacityPlusDataListItems.VALID_RECORD, DATAREVERT_PERSIT.Id)]
        [ReferSet(CapacityPlusDataListItems.CAPP_DATA_LIST)]
        [ReferSet("Zone")]
        [ReferSet(CapacityPlusDataListItems.ZONEITEMS_REF)]
        [ReferSet(CapacityPlusDataListItems.CONVENTION_REF)]
        public static bool DATAREVERT_PERSIT_Valid(INode self, IRecord record)
        {
            // This runs first, so the lookup below only ever sees items whose reference points
            // into the conventional set.
            if (FieldValueRelatedUtil.GetRefSetNameOfRefField(record.GetField(ZP_PERSIT.Id) as IRefField) != CapacityPlusDataListItems.CONVENTION_REF)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_RF_CAPPLUS_DATA_LIST_NOT_USE_CONVP_AS_ITEM);
                return false;
            }
            // A null record means the zone item's reference did not resolve to a conventional
            // personality.
            IRecord convRecord = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(record);
            if (null == convRecord)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_RF_ZONE_ITEM_IS_NOT_CAPP_REF_CONV);
                return false;
            }
            // A conventional personality of any other type fails here, including the voice type
            // that the voice list accepts.
            if ((convRecord.GetField(CP_PERSTYPE.Id) as IListField).Value != CP_PERSTYPE_Lov.CAPPLUSDATACONV.Key)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_RF_CAPPLUS_DATA_REF_CONV_INVALID_MODE);
                return false;
            }

            return true;
        }

        #endregion
    }
    #endregion
}
