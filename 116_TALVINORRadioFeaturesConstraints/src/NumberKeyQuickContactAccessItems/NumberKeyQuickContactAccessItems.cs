/*
 * Constraint rules for the number-key quick contact item of a programmable key. The external class
 * checks the chosen contact. The key's destination-type list PGK_KYMDTY picks which contact set
 * the record must come from: digital, Capacity Plus or phone calls. The referenced call's call
 * type and route type are then tested against a bit mask, while a user-defined entry is checked
 * through the high half of PGK_UCL_VIRTUAL instead. The internal class makes the item editable
 * only while PGK_KYMDTY is not NONE, resets it otherwise, and zeroes the virtual field whenever
 * its setter runs.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using RFResourceRepository;

namespace TALVINOR.RadioFeatures.Constraints.NumberKeyQuickContactAccessItems
{
    [ConstraintSettingClass(CodePlugConstraintConstants.NumberKeyQuickContactAccessItems, ConstraintLevel.External)]
    public static class NumberKeyQuickContactAccessItemsExternal
    {
        #region PGK_UCLITEM

        /// <summary>
        /// These destination-type codes are the ones Call_Valid accepts, compared against bits
        /// 16–31 of PGK_UCL_VIRTUAL.
        /// </summary>
        const int DIGITAL_UCL = 4992;

        const int CPC_UCL = 4991;

        const int PHONE_UCL = 4990;

        /// <summary>
        /// Returns true only while the node is not tiered out.
        /// </summary>
        [HostNode(ConstraintName.PackPBAUsed, "RecSet")]
        [ReferSet("VirtualRadioModel")]
        public static bool PackPBAUsed(INode self)
        {
            // Add this node will cause SBE50 codeplug failed when converting to MR2, fix it for now.
            return !self.TieredOut;
        }

        /// <summary>
        /// Fails with a separate error code at each stage: an unknown destination type, no call
        /// found in the chosen set for the record, or a call type outside the allowed mask.
        /// Phone-call destinations pass as soon as the call is found.
        /// </summary>
        [HostNode(ConstraintName.Valid_Record, "PGK_UCLITEM")]
        [ReferSet("DigitalCalls", Optional = true)]
        [ReferSet("CapacityPlusCalls", Optional = true)]
        [ReferSet("PhoneCalls", Optional = true)]
        [ReferSet("PCRContacts", Optional = true)]
        public static bool Call_ValidRecord(INode self, IRecord record)
        {
            // This sibling is required, and its value decides which contact set the record is
            // looked up in.
            var compItem = self.GetSiblingNotNull<IListField>("PGK_KYMDTY");

            // Get Program number key destintaion type for node PGK_UCLITEM_RECORD.
            string record_path = null;

            if (compItem.Value == PGK_KYMDTY_Lov.DGTLCONV6PT25.Key)
            {
                record_path = "DigitalCalls";
            }
            else if (compItem.Value == PGK_KYMDTY_Lov.DGTLCONVCAPPLUS.Key)
            {
                record_path = "CapacityPlusCalls";
            }
            else if (compItem.Value == PGK_KYMDTY_Lov.PHONECALLMODE.Key)
            {
                record_path = "PhoneCalls";
            }
            else
            {
                // Any destination type other than the three handled above, including NONE, is
                // reported as an undefined reference.
                self.SendInvalidError(CPSErrorCodes.ERR_PGK_UCLITEM_VALIDREF_NODEFINED);
                return false;
            }

            // Get node PGK_UCLITEM_RECORD referred node.
            var destination = FieldValueRelatedUtil.GetCallFromGlobalContact(record, record_path);
            if (destination == null)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_PGK_UCLITEM_VALIDREF_NODEXISTED);
                return false;
            }

            // Get number key Call node calltype and routetype value by destination type.
            DigitalOrCapacityPlusCallTypes cur_call_type = 0;
            switch (record_path)
            {
                case "DigitalCalls":
                    {
                        cur_call_type = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(destination, "DU_CALLTYPE", "DU_ROUTETYPE");
                    }
                    break;
                case "CapacityPlusCalls":
                    {
                        cur_call_type = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(destination, "CAPPLUSUCL_CALLTYPE", "CAPPLUSUCL_ROUTETYPE");
                    }
                    break;
                case "PhoneCalls":
                    {
                        return true; // no need check contact validation for phone mode.
                    }
                default:
                    break;
            }

            // Check number key Call node calltype/routetype value is in the valid calltype list.
            if (cur_call_type != 0 && (0x0E07 & (int)cur_call_type) == (int)cur_call_type)
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.ERR_PGK_UCLITEM_VALIDREF_INVALIDCALLTYPE);
            return false;
        }

        /// <summary>
        /// Only the USERDEFINED value is checked; every other prepended value is accepted.
        /// </summary>
        [HostNode(ConstraintName.Valid_PrependValue, "PGK_UCLITEM")]
        [ReferSet("VirtualRadioModel")]
        public static bool Call_Valid(INode self, string itemValue)
        {
            if (itemValue.Equals(PGK_UCLITEM_Lov.USERDEFINED.Key))
            {
                //In consit of CPC protected, virtual is also protected, virtual value's src node is MK_UCLNUMBERKEY, just workaround for here to get virtual
                int virtual_val = self.GetSiblingNotNull<IIntegerField>("PGK_UCL_VIRTUAL").Value;
                // Masks the upper 16 bits and shifts them down as unsigned, so the result is
                // 0–65535 with no sign extension. For example, 0x13800005 gives 0x1380, which is
                // 4992 and matches DIGITAL_UCL.
                int destination_type = (int)((uint)(virtual_val & unchecked((int)0xFFFF0000)) >> 16);
                if (destination_type == DIGITAL_UCL || destination_type == CPC_UCL || destination_type == PHONE_UCL)
                {
                    return true;
                }
                self.SendInvalidError(CPSErrorCodes.ERR_PGK_UCLITEM_VALID_INVALID);
                return false;
            }

            return true;
        }
        #endregion
    }

    [ConstraintSettingClass(CodePlugConstraintConstants.NumberKeyQuickContactAccessItems, ConstraintLevel.Internal)]
    public static class NumberKeyQuickContactAccessItemsInternal
    {
        #region PGK_UCLITEM
        [HostNode(ConstraintName.Editable, "PGK_UCLITEM")]
        public static bool Call_Editable(INode self)
        {
            return Call_IsEditable(self);
        }


        /// <summary>
        /// Clears the reference whenever Call_IsEditable reports the item as not editable, which
        /// happens when PGK_KYMDTY is NONE.
        /// </summary>
        [HostNode(ConstraintName.PassiveValueSetter, "PGK_UCLITEM")]
        public static void Call_valueSetter(INode self)
        {
            if (!Call_IsEditable(self))
            {
                self.Cast<IRefField>().Reset();
            }
        }

        [HostNode(ConstraintName.PassiveValueSetter, "PGK_UCL_VIRTUAL")]
        public static void CallVirtual_valueSetter(INode self)
        {
            // Logs the current destination type; the field is then set to 0 on every call,
            // whatever that type is.
            Trace.WriteLine(self.GetSiblingNotNull<IListField>("PGK_KYMDTY").Value);
            self.Cast<IIntegerField>().Value = 0;
        }

        /// <summary>
        /// True for any PGK_KYMDTY value except NONE. Both the Editable rule and the value setter
        /// use it, so they share one condition.
        /// </summary>
        private static bool Call_IsEditable(INode self)
        {
            bool flag = false;
            var cL = self.GetSiblingNotNull<IListField>("PGK_KYMDTY");
            string value = cL.Value;
            if (value != PGK_KYMDTY_Lov.NONE.Key)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }

            return flag;
        }
        #endregion
    }
}
