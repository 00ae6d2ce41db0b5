/*
 * Limits the talkgroup items of a flexible capacity plus receive group list to repeater calls of
 * group-like types. For each referenced record, CallValidRecord finds the matching call in the
 * capacity plus calls table. It derives that call's type flags from the call type and route type
 * fields. It accepts the call only when every set flag is a group, group OB, group non-IP or
 * broadcast flag.
 */
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using DigitalOrCapacityPlusCallType = TALVINOR.RadioFeatures.Utility.DigitalOrCapacityPlusCallTypes;

namespace TALVINOR.RadioFeatures.Constraints.FlexibleCapacityPlusRXGroupListItems
{
    [ConstraintSettingClassAttribute(ClassName.FlexibleCapacityPlusRXGroupListItems, ConstraintLevel.External)]
    public static class FlexibleCapacityPlusRXGroupListItems_External
    {
        /// <summary>
        /// Valid Record
        /// Note: only repeater call can be added into the talkgroup.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="refRecord"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid_Record, ConstConstraint.FlexibleCapacityPlusRXGroupListItemsFieldId_FLEXIBLECAPPLUSRXTGDLL_LEDITEM)]
        [ReferSetAttribute(Tables.PCRContacts, Optional = true)]
        [ReferSetAttribute(Tables.CapacityPlusCalls, Optional = true)]
        public static bool FLEXIBLECAPPLUSRXTGDLL_LEDITEM_ValidRecord(INode self, IRecord refRecord)
        {
            return CallValidRecord(self, refRecord);
        }

        /// <summary>
        /// CallValidRecord
        /// </summary>
        /// <param name="self"></param>
        /// <param name="refRecord"></param>
        /// <returns></returns>
        private static bool CallValidRecord(INode self, IRecord refRecord)
        {
            DigitalOrCapacityPlusCallType callType = DigitalOrCapacityPlusCallType.None;
            // The referenced record, from either PCR contacts or capacity plus calls, is resolved
            // against this table.
            string tableName = ConstConstraint.Tables.CapacityPlusCalls;

            INode rptrCall = FieldValueRelatedUtil.GetCallFromGlobalContact(refRecord, tableName);
            // When no matching repeater call is found, a separate error is sent, distinct from the
            // wrong-call-type error.
            if (rptrCall == null)
            {
                self.SendInvalidError(CPSErrorCodes.FlexibleCapacityPlusRXTalkGroup_Repeater_Call_Is_Null);
                return false;
            }
            callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(rptrCall, ConstConstraint.CapacityPlusCallsFieldId_CAPPLUSUCL_CALLTYPE,
                ConstConstraint.CapacityPlusCallsFieldId_CAPPLUSUCL_ROUTETYPE);
            // Passes only when callType is not None and masking it with the four allowed flags
            // leaves it unchanged. Group alone, or Group with BroadCast, passes. Any bit outside
            // the mask makes the masked value differ, and the call fails.
            if (callType != DigitalOrCapacityPlusCallType.None &&
                (callType & (DigitalOrCapacityPlusCallType.Group | DigitalOrCapacityPlusCallType.Group_OB | DigitalOrCapacityPlusCallType.Group_NonIP |
                    DigitalOrCapacityPlusCallType.BroadCast)) == callType)
            {
                return true;
            }
            else
            {
                self.SendInvalidError(CPSErrorCodes.FlexibleCapacityPlusRXTalkGroup_Repeater_CallType_Is_Invalid);
                return false;
            }
        }
    }
}
