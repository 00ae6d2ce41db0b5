/*
 * Validates the record that a receive group list item refers to through its RXTG_DGUCLCOMP field.
 * The referenced contact must resolve to a call in DigitalCalls. That call's type, derived from
 * its call type and route type fields, must fit within P25CPAnalog; otherwise an error is sent and
 * the field is invalid.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DigitalRXGroupListItems
{
    #region ExternalConstraints

    [ConstraintSettingClass(ConstraintName.DigitalRxGroupListItems, ConstraintLevel.Unit_External)]
    public static class DigitalRxGroupListItemsExternal
    {
        #region RXTG_DGUCLCOMP_ValidRecord

        [HostNode(Order.Valid_Record, Field.RXTG_DGUCLCOMP)]
        [ReferSet(Set.TALVINORContacts, Optional = true)]
        [ReferSet(Set.DigitalCalls, Optional = true)]
        public static bool RXTG_DGUCLCOMP_ValidRecord(INode self, IRecord refRecord)
        {
            return CallValidRecord(self, refRecord);
        }
        private static bool CallValidRecord(INode self, IRecord refRecord)
        {
            bool valid = false;
            CPSErrorCodes errorCode = CPSErrorCodes.TALVINOR_MSG_DIGRXGROUPLITEMS_DGUCLCOMP_WRONG_CALL_TYPE;
            DigitalOrCapacityPlusCallTypes callType = DigitalOrCapacityPlusCallTypes.None;
            string digitalCallsSetName = Set.DigitalCalls;

            // A contact with no call in DigitalCalls yields null and gets its own missed-calls
            // error, separate from the wrong-call-type one.
            INode callNode = FieldValueRelatedUtil.GetCallFromGlobalContact(refRecord, digitalCallsSetName);

            if (callNode == null)
            {
                self.SendInvalidError(CPSErrorCodes.TALVINOR_MSG_DIGRXGROUPLITEMS_DGUCLCOMP_MISSED_CALLS);
                return false;
            }

            callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(callNode,
                                                                                        Field.DU_CALLTYPE,
                                                                                        Field.DU_ROUTETYPE);
            // A None call type skips both branches, so valid stays false and the initial
            // wrong-call-type error is sent.
            if (callType != DigitalOrCapacityPlusCallTypes.None)
            {
                // Flag subset test: it passes only when every bit set in callType is also set in
                // P25CPAnalog, so a call type carrying any bit outside that mask fails.
                if ((callType & DigitalOrCapacityPlusCallTypes.P25CPAnalog) == callType)
                {
                    valid = true;
                }
                else
                {
                    errorCode = CPSErrorCodes.TALVINOR_MSG_DIGRXGROUPLITEMS_DGUCLCOMP_WRONG_CALL_TYPE;
                }
            }

            if (!valid)
            {
                self.SendInvalidError(errorCode);
            }

            return valid;
        }
        #endregion
    }
}
#endregion
