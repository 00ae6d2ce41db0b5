/*
 * Record-validity check for entries in a flexible Capacity Plus receive group list. The referenced
 * global contact must resolve to a call in the CapacityPlusCalls set, and that call's type must be
 * one of the allowed kinds. Otherwise an invalid error is sent and false is returned.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.FlexibleCapacityPlusRXGroupListItems
{
    [ConstraintSettingClass(nameof(FlexibleCapacityPlusRXGroupListItems), ConstraintLevel.External)]
    public static class FlexibleCapacityPlusRxGroupListItemsExternal
    {
        #region FLEXIBLECAPPLUSRXTGDLL_LEDITEM
        [HostNode("Valid_Record", "FLEXIBLECAPPLUSRXTGDLL_LEDITEM")]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("CapacityPlusCalls", Optional = true)]
        public static bool FLEXIBLECAPPLUSRXTGDLL_LEDITEM_ValidRecord(INode self, IRecord refRecord)
        {
            return CallValidRecord(self, refRecord);
        }

        private static bool CallValidRecord(INode self, IRecord refRecord)
        {
            string setName = ReferSetNames.CapacityPlusCalls;
            INode callNode = FieldValueRelatedUtil.GetCallFromGlobalContact(refRecord, setName);

            // When no linked call is found, the unset-call error is sent.
            if (callNode == null)
            {
                self.SendInvalidError(CPSErrorCodes.FLEXIBLECAPPLUSRXTGDLL_LEDITEM_ERR_UnSetCall);
                return false;
            }

            DigitalOrCapacityPlusCallTypes callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(callNode, "CAPPLUSUCL_CALLTYPE", "CAPPLUSUCL_ROUTETYPE");
            // Accepted only when the type is not None and has no bit outside BroadCast,
            // TargetedCall and MiniAllCall. For example, BroadCast|TargetedCall passes, while any
            // extra bit is removed by the mask, so the comparison with callType fails.
            if (callType != DigitalOrCapacityPlusCallTypes.None &&
                (callType & (DigitalOrCapacityPlusCallTypes.BroadCast | DigitalOrCapacityPlusCallTypes.TargetedCall | DigitalOrCapacityPlusCallTypes.MiniAllCall)) == callType)
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.FLEXIBLECAPPLUSRXTGDLL_LEDITEM_ERR_InvalidCall);
            return false;
        }
        #endregion
    }
}
