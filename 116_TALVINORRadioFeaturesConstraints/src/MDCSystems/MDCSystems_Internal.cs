/*
 * Holds the rules an MDC system record applies to itself, mostly by reading sibling fields of the
 * same record through GetSibling. Three separate validators guard MDCSYS_PRMID, each with its own
 * error code, and one enforces a minimum length on the group ID. Most emergency fields are
 * editable only while IsAlarmTypeRegularOrSilent holds. The same helper drives the prepend check
 * and the passive setters on both revert channel fields. The setters force the channel to NONE for
 * other alarm types, while the check forbids NONE for these three types, so the two never
 * conflict. Other passive setters derive a field from a sibling: the emergency remote monitor
 * flag, and the DOS enable flag.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Linq;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.MDCSystems
{
    [ConstraintSettingClass("MDCSystems", ConstraintLevel.InterProduct)]
    public static class MDCSystems_Internal
    {

        #region Valid

        [HostNode("Valid", "MDCSYS_PRMID")]
        public static bool PrimaryID_Hex_Valid(INode self)
        {
            bool result = true;
            string inputStr = (self as IStrField).Value;
            // The comparison is made on the uppercased text, so "e12" and "E12" both fail while
            // "1E2" passes. An empty string passes this particular check.
            if (inputStr.ToUpperInvariant().StartsWith("E", StringComparison.Ordinal))
            {
                self.SendInvalidError(CPSErrorCodes.MDCSystemsError_PrimaryID1);
                return false;
            }

            return result;
        }

        [HostNode("Valid", "MDCSYS_PRMID")]
        public static bool PrimaryID_Hex_Valid3(INode self)
        {
            bool result = true;
            string inputStr = (self as IStrField).Value;
            // "123" fails and "1234" passes. This check is registered alongside the other two
            // MDCSYS_PRMID validators, so one value can fail more than one of them.
            if (inputStr.Length < 4)
            {
                self.SendInvalidError(CPSErrorCodes.MDCSystemsError_PrimaryID3);
                return false;
            }

            return result;
        }

        [HostNode("Valid", "MDCSYS_PRMID")]
        public static bool PrimaryID_Hex_Valid2(INode self)
        {
            bool result = true;
            string inputStr = (self as IStrField).Value;
            // All is true for an empty sequence, so both "" and "0000" fail here while "0001"
            // passes.
            if (inputStr.All(c => c == '0'))
            {
                self.SendInvalidError(CPSErrorCodes.MDCSystemsError_PrimaryID2);
                return false;
            }
            return result;
        }

        [HostNode("Valid", "MDCSYS_GRPID")]
        public static bool MDCSYS_GRPID_Valid(INode self)
        {
            bool result = true;
            string inputStr = (self as IStrField).Value;
            // "12" fails and "123" passes.
            if (inputStr.Length < 3)
            {
                self.SendInvalidError(CPSErrorCodes.MDCSystemsError_GroupID);
                return false;
            }
            return result;
        }
        #endregion

        #region Editable
        [HostNode("Editable", "MDCSYS_PTTSTTYPE")]
        [ProductCPVersionAttribute(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.GT3)]
        public static bool PTTSidetone_Mat_Editable(INode self)
        {
            bool valueRTNAllowed = false;
            var pttIdType = self.GetSibling("MDCSYS_PTTIDTYPE") as IListField;
            // The field is editable only for the PREONLY and PREANDPOST PTT ID types. Any other
            // type leaves it locked.
            if (pttIdType.Value == MDCSYS_PTTIDTYPE_Lov.PREONLY.Key || pttIdType.Value == MDCSYS_PTTIDTYPE_Lov.PREANDPOST.Key)
            {
                valueRTNAllowed = true;
            }
            else
            {
                valueRTNAllowed = false;
            }
            return valueRTNAllowed;
        }


        [HostNode("Editable", "MDCSYS_EMGRM")]
        public static bool EmergencyRemoteMonitorDecode_Par_Editable(INode self)
        {
            bool result = false;
            // While remote monitor decode is on, this field is locked and the setter below holds
            // it at true. While decode is off, the field is editable and keeps its value.
            if (!IsRemoteMonitorDecodeEnabled(self))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        [HostNode("PassiveValueSetter", "MDCSYS_EMGRM")]
        public static void EmergencyRemoteMonitorDecode_Par_ValueSetter(INode self)
        {
            if (IsRemoteMonitorDecodeEnabled(self))
            {
                (self as IBoolField).Value = true;
            }
        }

        private static bool IsRemoteMonitorDecodeEnabled(INode self)
        {
            // MDCSYS_RMDECEN must be a bool sibling, because the cast result is dereferenced
            // directly.
            return (self.GetSibling("MDCSYS_RMDECEN") as IBoolField).Value;
        }

        [HostNode("Editable", "MDCSYS_REPACPRETM")]
        public static bool RepeaterAccessPretime_ms_Par_Editable(INode self)
        {
            bool result = false;
            // The pretime can only be edited while the repeater access type is AUTO.
            if ((self.GetSibling("MDCSYS_RACTYPE") as IListField).Value == MDCSYS_RACTYPE_Lov.AUTO.Key)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// One rule is shared by thirteen fields. Several of them, such as MDCSYS_PLTRET and the
        /// three hot-mic fields, also carry a separate Editable rule of their own further down.
        /// </summary>
        [HostNode("Editable", "MDCSYS_EMGCYTYPE")]
        [HostNode("Editable", "MDCSYS_MDCEMRSKYRVT")]
        [HostNode("Editable", "MDCSYS_MDCEMRSTKRVTALT")]
        [HostNode("Editable", "MDCSYS_IMPLTRET")]
        [HostNode("Editable", "MDCSYS_PLTRET")]
        [HostNode("Editable", "MDCSYS_EMHOTMICCLCNT")]
        [HostNode("Editable", "MDCSYS_EMHOTMICTXDUR")]
        [HostNode("Editable", "MDCSYS_EMHOTMICRXDUR")]
        [HostNode("Editable", "MDCSYS_MDCEMGCYADECEN")]
        [HostNode("Editable", "MDCSYS_MDCEMGCYPERS_Zone")]
        [HostNode("Editable", "MDCSYS_MDCEMGCYPERS")]
        [HostNode("Editable", "MDCSYS_EMGCYPTTSTEN")]
        [HostNode("Editable", "MDCSYS_EMGCYLMTPTIME")]
        public static bool Mode_Editable(INode self)
        {
            // If the Alarm Type is REGULAR or SILENT,
            if (IsAlarmTypeRegularOrSilent(self))
            {
                return true;
            }

            return false;
        }

        [HostNode("Valid_ItemValue", "MDCSYS_EMGCYTYPE")]
        [ProductCPVersionAttribute(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.GT3)]
        public static bool Mode_Valid_Item(INode self, string itemValue)
        {
            // Under the product family in the attribute, EMERCALRWITHVOICE is the only emergency
            // mode rejected.
            if (itemValue != MDCSYS_EMGCYTYPE_Lov.EMERCALRWITHVOICE.Key)
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.MDCSystemsError_EmergencyModeFBAV);
            return false;
        }

        private static bool IsAlarmTypeRegularOrSilent(INode mdcField)
        {
            // MDCSYS_EMGCYATYPE must be a list sibling. Every key other than the three listed,
            // DISABLED included, gives false.
            string alarmType = (mdcField.GetSibling("MDCSYS_EMGCYATYPE") as IListField).Value;
            if (alarmType == MDCSYS_EMGCYATYPE_Lov.REGULAR.Key ||
                alarmType == MDCSYS_EMGCYATYPE_Lov.SILENT.Key ||
                alarmType == MDCSYS_EMGCYATYPE_Lov.SILENTWTHVCE.Key)
            {
                return true;
            }
            return false;
        }

        [HostNode("Editable", "MDCSYS_MDCEMRSKYRVT")]
        public static bool StickyRevert_Editable(INode self)
        {
            //If revert channel is none, disable sticky revert.
            if ((self.GetSibling("MDCSYS_MDCEMGCYPERS") as IRefField).Value == MDCSYS_MDCEMGCYPERS_Lov.NONE.Key)
            {
                return false;
            }

            return true;
        }

        [HostNode("Editable", "MDCSYS_MDCEMRSTKRVTALT")]
        public static bool StickyRevertAlert_Editable(INode self)
        {
            // Together with StickyRevert_Editable this forms a chain for editability only. Setting
            // the revert channel to NONE locks sticky revert, but the alert follows the stored
            // sticky revert value, not its lock state.
            if ((self.GetSibling("MDCSYS_MDCEMRSKYRVT") as IBoolField).Value)
            {
                return true;
            }

            return false;
        }

        [HostNode("Editable", "MDCSYS_PLTRET")]
        public static bool PoliteRetries_Editable(INode self)
        {
            // Polite retries are locked in EMERCALRWITHVOICE mode. The cycle fields below are the
            // opposite and are editable only in that mode.
            if ((self.GetSibling("MDCSYS_EMGCYTYPE") as IListField).Value == MDCSYS_EMGCYTYPE_Lov.EMERCALRWITHVOICE.Key)
            {
                return false;
            }

            return true;
        }

        [HostNode("Editable", "MDCSYS_EMHOTMICCLCNT")]
        [HostNode("Editable", "MDCSYS_EMHOTMICTXDUR")]
        [HostNode("Editable", "MDCSYS_EMHOTMICRXDUR")]
        public static bool Cycles_Editable(INode self)
        {
            if ((self.GetSibling("MDCSYS_EMGCYTYPE") as IListField).Value == MDCSYS_EMGCYTYPE_Lov.EMERCALRWITHVOICE.Key)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region PassiveValueSetter

        [HostNode("PassiveValueSetter", "MDCSYS_DOSEN")]
        public static void DOSEN_ValueSetter(INode self)
        {
            // A duration of 0 gives false. Any other value, such as 5, gives true.
            if ((self.GetSibling("MDCSYS_DOSAUTOMUTEDUR") as IIntegerField).Value == 0)
            {
                (self as IBoolField).Value = false;
            }
            else
            {
                (self as IBoolField).Value = true;
            }
        }
        #endregion
        #region Valid_PrependValue()

        [HostNode("Valid_PrependValue", "MDCSYS_MDCEMGCYPERS")]
        public static bool RevertChannel_PrependValid(INode self, string itemValue)
        {
            // NONE is refused only while the alarm type is REGULAR, SILENT or SILENTWTHVCE. Under
            // those types a real revert channel must be chosen.
            if (itemValue == MDCSYS_MDCEMGCYPERS_Lov.NONE.Key &&
                IsAlarmTypeRegularOrSilent(self))
            {
                self.SendInvalidError(CPSErrorCodes.MDCSystemsError_EmergencyRevertChannel);
                return false;
            }
            
            return true;
        }
        #endregion

        #region PassiveValueSetter

        [HostNode("PassiveValueSetter", "MDCSYS_MDCEMGCYPERS")]
        public static void RevertChannel_ValueSetter(INode self)
        {
            // For any other alarm type the revert channel is overwritten with NONE, discarding the
            // previous choice.
            if (!IsAlarmTypeRegularOrSilent(self))
            {
                (self as IRefField).Value = MDCSYS_MDCEMGCYPERS_Lov.NONE.Key;
            }
        }

        [HostNode("PassiveValueSetter", "MDCSYS_MDCEMGCYPERS_Zone")]
        public static void RevertChannel_Zone_ValueSetter(INode self)
        {
            // The zone revert field follows the same rule as the revert channel field above, so
            // both read NONE together.
            if (!IsAlarmTypeRegularOrSilent(self))
            {
                (self as IRefField).Value = MDCSYS_MDCEMGCYPERS_Lov.NONE.Key;
            }
        }
        #endregion
    }
}
