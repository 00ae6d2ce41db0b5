using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using DigitalOrCapacityPlusCallType = TALVINOR.RadioFeatures.Utility.DigitalOrCapacityPlusCallTypes;

namespace TALVINOR.RadioFeatures.Constraints.DMR3EmergencySystems
{
     [ConstraintSettingClass("DMR3EmergencySystems", ConstraintLevel.Transfer_External)]
    public class DMR3EmergencySystems_External
    {
        /// <summary>
        /// Hosts the node valid record.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="refRecord">The ref record.</param>
        /// <returns>must refer to a digital or digital plus call type call only</returns>
        [HostNode("Valid_Record", "DMR3ESCB_EMERGENCY_CALL_ID_ITEM")]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("DigitalCalls", Optional = true)]
        public static bool DMR3ESCB_EMERGENCY_CALL_ID_ITEM_ValidRecord(INode self, IRecord refRecord)
        {
            return CallValidRecord(self, refRecord);
        }

        /// <summary>
        /// Calls the valid record.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <param name="refRecord">The ref record.</param>
        /// <returns>
        /// must refer to a digital or digital plus call type call only
        /// </returns>
        private static bool CallValidRecord(INode self, IRecord refRecord)
        {
            // The callType initial value is replaced before it is tested.
            DigitalOrCapacityPlusCallType callType = DigitalOrCapacityPlusCallType.None;
            string refSetName = "DigitalCalls";

            // Resolves the referenced contact to a call in the DigitalCalls set. A contact with no
            // digital call fails with its own error code, separate from the wrong-type error.
            INode call = FieldValueRelatedUtil.GetCallFromGlobalContact(refRecord, refSetName);
            if (call == null)
            {
                self.SendInvalidError(CPSErrorCodes.PCRE211101);
                return false;
            }
            callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(call, "DU_CALLTYPE", "DU_ROUTETYPE");
            // Passes only when the flags are non-empty and hold no bits outside DigatalCall and
            // CapacityPlusSingleSite. Any combination of those two is accepted, and None is
            // rejected.
            if ((callType != DigitalOrCapacityPlusCallType.None)
                && ((callType & (DigitalOrCapacityPlusCallType.DigatalCall | DigitalOrCapacityPlusCallType.CapacityPlusSingleSite)) == callType))
            {
                return true;
            }

            self.SendInvalidError(CPSErrorCodes.PCRE211102);
            return false;
        }
    }

    [ConstraintSettingClass("DMR3EmergencySystems", ConstraintLevel.Subset_Internal)]
    public class DMR3EmergencySystems_Internal
    {
        /// <summary>
        /// Alarms the type related_ editable.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns>the valid editable value</returns>
        [HostNode("Editable", "DMR3ESCB_EMERGENCY_MODE_SELECTION")]
        [HostNode("Editable", "DMR3ESCB_EMERGENCY_CALL_ID_ITEM")]
        public static bool AlarmTypeRelated_Editable(INode self)
        {
            // Mode and call ID can be edited whenever an alarm type other than disabled is chosen.
            IListField alarmTypeField = self.GetSibling("DMR3ESCB_EMERGENCY_ALARM_TYPE") as IListField;
            return alarmTypeField.Value != DMR3ESCB_EMERGENCY_ALARM_TYPE_Lov.STR_DISABLED.Key;
        }

        /// <summary>
        /// Alarms the type and mode related_ editable.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns>the valid editable value</returns>
        [HostNode("Editable", "DMR3ESCB_EMERGENCYHOTMICCYCLECOUNT")]
        [HostNode("Editable", "DMR3ESCB_EMERGENCYHOTMICTXDURATION")]
        [HostNode("Editable", "DMR3ESCB_EMERGENCYHOTMICRXDURATION")]
        public static bool AlarmTypeAndModeRelated_Editable(INode self)
        {
            // The hot-mic timing fields need both conditions: alarm not disabled, and the mode set
            // to emergency call with voice.
            IListField alarmTypeField = self.GetSibling("DMR3ESCB_EMERGENCY_ALARM_TYPE") as IListField;
            IListField hotMicModeField = self.GetSibling("DMR3ESCB_EMERGENCY_MODE_SELECTION") as IListField;
            return alarmTypeField.Value != DMR3ESCB_EMERGENCY_ALARM_TYPE_Lov.STR_DISABLED.Key
                && hotMicModeField.Value == DMR3ESCB_EMERGENCY_MODE_SELECTION_Lov.EMERCALRWITHVOICE.Key;
        }
    }
}
