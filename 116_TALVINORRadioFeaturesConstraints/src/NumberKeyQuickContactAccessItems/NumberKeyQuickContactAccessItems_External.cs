/*
 * Validates number key quick contact items: the linked UCL record, the item's user-defined value,
 * and whether the pack is in use, reporting each rejection through SendInvalidError and returning
 * false. Call_ValidRecord reads the PGK_KYMDTY sibling to pick a call record set, resolves the
 * linked record in that set through FieldValueRelatedUtil.GetCallFromGlobalContact, then derives a
 * call type flag value. Digital and Capacity Plus calls pass only when that value is non-empty and
 * made only of the allowed flags. Phone calls pass once the contact resolves. Call_Valid checks
 * only the user-defined choice, against the upper 16 bits of the PGK_UCL_VIRTUAL sibling.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using DigitalOrCapacityPlusCallType = TALVINOR.RadioFeatures.Utility.DigitalOrCapacityPlusCallTypes;

namespace TALVINOR.RadioFeatures.Constraints.NumberKeyQuickContactAccessItems
{
    [ConstraintSettingClass("NumberKeyQuickContactAccessItems", ConstraintLevel.External)]
    public static class NumberKeyQuickContactAccessItems_External
    {
        /// <summary>
        /// These are the only upper-half values of PGK_UCL_VIRTUAL that Call_Valid accepts for a
        /// user-defined item; any other value is rejected.
        /// </summary>
        private const int DIGITAL_UCL = 4992;
        private const int CPC_UCL = 4991;
        private const int PHONE_UCL = 4990;

        #region  constraint PGK_UCLITEM
        /// <summary>
        /// This is a constraint induced to indicate whether pack PBA is provisioned or not.
        /// </summary>
        [HostNode("PackPBAUsed", "RecSet")]
        [ReferSet("VirtualRadioModel")]
        public static bool PackPBAUsed(INode self)
        {

            #region Implementation
            // True exactly when the host node is not tiered out.
            return !self.TieredOut;
            #endregion Implementation

        }
        #endregion

        #region constraint ValidRecord
        /// <summary>
        /// This is a constraint induced to assure links between number key field
        /// UCLITEM and the calls has been generated according to call mode.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="record"></param>
        [HostNode("Valid_Record", "PGK_UCLITEM")]
        [ReferSet("DigitalCalls", Optional = true)]
        [ReferSet("CapacityPlusCalls", Optional = true)]
        [ReferSet("PhoneCalls", Optional = true)]
        [ReferSet("PCRContacts", Optional = true)]
        public static bool Call_ValidRecord(INode self, IRecord @record)
        {

            #region Implementation
            // inquiry child node against the name of referset of the call that this item links
            IListField flagOfCallMode = self.GetSibling("PGK_KYMDTY") as IListField;
            // Stays null only on the else branch, which fails at once, so every later step sees
            // one of the three set names.
            string callRsName = null;
            if (flagOfCallMode.Value == PGK_KYMDTY_Lov.DGTLCONV6PT25.Key)
            {
                callRsName = "DigitalCalls";
            }
            else if (flagOfCallMode.Value == PGK_KYMDTY_Lov.DGTLCONVCAPPLUS.Key)
            {
                callRsName = "CapacityPlusCalls";
            }
            else if (flagOfCallMode.Value == PGK_KYMDTY_Lov.PHONECALLMODE.Key)
            {
                callRsName = "PhoneCalls";
            }
            else
            {
                // Any call mode other than the three above, including none, fails before any
                // record lookup.
                self.SendInvalidError(CPSErrorCodes.OterNumberKeyQuickContactAccessItems_SetCall_MatError_InvalidConfigurationOfInstance);
                return false;
            }

            // Global contact selected
            INode globalcontact = FieldValueRelatedUtil.GetCallFromGlobalContact(record, callRsName);
            // A null result means the linked record has no call in the set chosen by the call
            // mode, for example a phone call linked while the mode is digital.
            if (globalcontact == null)
            {
                self.SendInvalidError(CPSErrorCodes.OterNumberKeyQuickContactAccessItems_SetCall_MatError_InvalidCallReference);
                return false;
            }

            #region Retrieve DigitalOrCapacityPlusCallType
            // Starts as None so that a set name outside the switch cases would leave None, and the
            // later check would reject it.
            DigitalOrCapacityPlusCallType callType = DigitalOrCapacityPlusCallType.None;
            switch (callRsName)
            {
                case "DigitalCalls":
                    // Digital and Capacity Plus calls keep their call type and route type in
                    // differently named fields, so each set passes its own pair to the shared
                    // helper.
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalcontact, "DU_CALLTYPE",  "DU_ROUTETYPE");
                    break;
                case "CapacityPlusCalls":
                    callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(globalcontact, "CAPPLUSUCL_CALLTYPE",  "CAPPLUSUCL_ROUTETYPE");
                    break;
                case "PhoneCalls":
                    // Phone calls are accepted once the contact resolves, with no call type check.
                    return true;
            }

            #endregion Retrieve DigitalOrCapacityPlusCallType

            // The masked value equals callType only when every bit of callType lies inside the
            // allowed mask. GroupCall alone passes, while GroupCall combined with any bit outside
            // the mask fails. None is excluded explicitly, because 0 would pass the mask test.
            if (callType != DigitalOrCapacityPlusCallType.None &&
                (callType & (DigitalOrCapacityPlusCallType.PatchGroupCall | DigitalOrCapacityPlusCallType.SelectiveGroupCall |
                    DigitalOrCapacityPlusCallType.GroupCall | DigitalOrCapacityPlusCallType.PrivateCallWithACKReq |
                    DigitalOrCapacityPlusCallType.AnalogueCall)) == callType)
            {
                return true;
            }

            self.SendInvalidError(CPSErrorCodes.OterNumberKeyQuickContactAccessItems_SetCall_MatError_CallTypeConfigurationIncorrect);
            return false;

            #endregion Implementation

        }

        #endregion

        #region constraint PGK_UCLITEM prepend value
        /// <summary>
        /// This is a constraint induced to assure a user defined number key quick access value
        /// refers to a supported call list.
        /// </summary>
        [HostNode("Valid_PrependValue", "PGK_UCLITEM")]
        [ReferSet("VirtualRadioModel")]
        public static bool Call_Valid(INode self, string itemValue)
        {

            #region Implementation

            //do the check if itemvalue is the user defined value
            if (itemValue.Equals(PGK_UCLITEM_Lov.USERDEFINED.Key))
            {
                //get PGK_UCL_VIRTUAL value, and retrive uclitem value from bit 16
                int itemuclvalue = (int)(((self.GetSibling("PGK_UCL_VIRTUAL") as IIntegerField).Value & 0xffff0000) >> 16);
                // The upper 16 bits are taken, so a virtual value of 0x13800005 gives 0x1380,
                // which is 4992 and matches DIGITAL_UCL; the lower 16 bits are ignored.
                if (itemuclvalue == DIGITAL_UCL || itemuclvalue == CPC_UCL || itemuclvalue == PHONE_UCL)
                    return true;
                else
                {
                    self.SendInvalidError(CPSErrorCodes.OterNumberKeyQuickContactAccessItems_SetCall_MatError_UCLValueNotSupportedByUserDefined);
                    return false;
                }
            }
            // Only the user-defined choice is checked here; every other item value passes.
            return true;

            #endregion Implementation

        }
        #endregion
    }
}
