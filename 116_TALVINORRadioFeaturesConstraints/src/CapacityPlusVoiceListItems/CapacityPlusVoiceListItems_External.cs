/*
 * Validates a zone item placed in a Capacity Plus voice list, mirroring the data list check but
 * with voice error codes. The checks run in order and stop at the first failure. The ZP_PERSIT
 * reference must name CONVENTION_REF, the referenced personality must resolve, and its CP_PERSTYPE
 * must be CAPPLUSVOICECONV. Each failure sends its error code and returns false.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusVoiceListItems
{
    #region CapacityPlusVoiceListItems Set
    [ConstraintSettingClass(CapacityPlusVoiceListItems.CONSTRL_CAPACITYPLUSVOICELISTITEMS, ConstraintLevel.ReferenceField)]
    public static class CapacityPlusVoiceListItems_External
    {
        #region other constraints for fields in CapacityPlusVoiceListItems

        [HostNode(CapacityPlusVoiceListItems.VALID_RECORD, TP_PERSIT.Id)]
        [ReferSet(CapacityPlusVoiceListItems.CAPP_VC_LIST)]
        [ReferSet("Zone")]
        [ReferSet(CapacityPlusVoiceListItems.ZONEITEMS_REF)]
        [ReferSet(CapacityPlusVoiceListItems.CONVENTION_REF)]
        public static bool TP_PERSIT_Valid(INode self, IRecord record)
        {
            if (FieldValueRelatedUtil.GetRefSetNameOfRefField(record.GetField(ZP_PERSIT.Id) as IRefField) != CapacityPlusVoiceListItems.CONVENTION_REF)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_RF_CAPP_NOT_USE_CONVP_AS_ITEM);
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
            // A data-type personality, which the data list accepts, fails here with the
            // invalid-mode error.
            if ((convRecord.GetField(CP_PERSTYPE.Id) as IListField).Value != CP_PERSTYPE_Lov.CAPPLUSVOICECONV.Key)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_RF_CAPPLUS_VOICE_REF_CONV_INVALID_MODE);
                return false;
            }

            return true;
        }

        #endregion
    }
    #endregion
}
