/*
 * Checks that a Capacity Plus receive group list item refers to a call whose type fits voice call
 * use. CallValidRecord is shared with CapacityPlusEmergencySystems_External. It resolves the call
 * record behind the reference and derives a flag value from the record's call type and route type
 * fields. It reports one of two errors: one when no call resolves, and one when the type falls
 * outside the allowed flags.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using DigitalOrCapacityPlusCallType = TALVINOR.RadioFeatures.Utility.DigitalOrCapacityPlusCallTypes;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusRXGroupListItems
{
    [ConstraintSettingClass(CapacityPlusRXGroupListItems.CONSTRL_CAPPLUSRXGROUPLISTITEMS, ConstraintLevel.ReferenceField)]
    public static class CapacityPlusRXGroupListItems_External
    {
        #region other constraints for fields in CapacityPlusRXGroupListItems
        [HostNode(CapacityPlusRXGroupListItems.VALID_RECORD, CAPPLUS_RXTG_UCLCOMP.Id)]
        [ReferSet(CapacityPlusRXGroupListItems.PCR_CONTACT_REF, Optional = true)]
        [ReferSet(CapacityPlusRXGroupListItems.CAPPLUS_CALL_REF, Optional = true)]
        public static bool CAPPLUS_RXTG_UCLCOMP_Valid(INode self, IRecord record)
        {
            return CallValidRecord(self, record);
        }

        internal static bool CallValidRecord(INode self, IRecord refRecord)
        {
            DigitalOrCapacityPlusCallType callType = DigitalOrCapacityPlusCallType.None;
            // A null result means the item does not resolve to a record in CAPPLUS_CALL_REF. Only
            // this case gets the "not a Capacity Plus call" error.
            INode callFromGlobalContact = FieldValueRelatedUtil.GetCallFromGlobalContact(refRecord, CapacityPlusRXGroupListItems.CAPPLUS_CALL_REF);
            if (callFromGlobalContact == null)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_RF_CAPPLUS_RXTG_UCLCOMP_NOT_REF_CAPP_CALL);
                return false;
            }
            callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(callFromGlobalContact, CAPPLUSUCL.CAPPLUSUCL_CALLTYPE, CAPPLUSUCL.CAPPLUSUCL_ROUTETYPE);
            // This is a subset test: masking with CapacityPlus_ForVoiceCallInformation must leave
            // the type unchanged, so every bit set in it must be an allowed one. None is excluded
            // explicitly because zero would pass the mask.
            if ((callType != DigitalOrCapacityPlusCallType.None) && ((callType & DigitalOrCapacityPlusCallType.CapacityPlus_ForVoiceCallInformation) == callType))
            {
                return true;
            }
            // Any other resolved type, including None, falls through to the call-type error.
            self.SendInvalidError(CPSErrorCodes.ERR_RF_CAPPLUS_RXTG_UCLCOMP_ONLY_REF_CAPP_CAUTYPE_CALLID_OR_GROUPID);
            return false;

        }
        #endregion
    }
}
