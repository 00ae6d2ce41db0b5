/*
 * Defines the internal constraints for MDCSystems records. It validates the primary and group ID
 * strings, and it makes fields editable or sets their values based on sibling selections. Most
 * rules read a sibling field each time they run, so a field's state follows the current value of
 * the sibling that controls it. The emergency block forms a chain: the alarm type
 * MDCSYS_EMGCYATYPE gates the emergency fields and the revert personality, the personality gates
 * sticky revert, and sticky revert gates its alert. The emergency type MDCSYS_EMGCYTYPE separately
 * splits polite retries from the hot-mic cycle fields, and two rules apply only to the
 * APX_MultiMode product family.
 */
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using ConfusabilityBridge;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Linq;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.MDCSystems
{
    [ConstraintSettingClass("MDCSystems", ConstraintLevel.Internal)]
    public static class MdcSystemsInternal
    {
        [HostNode(HostingType.Valid, "MDCSYS_PRMID")]
        public static bool PrimaryID_Hex_Valid(INode self)
        {
            // Upper-casing makes the leading-E rule case-insensitive. Example: "e12A" becomes
            // "E12A" and is rejected with InvalidData_Dec.
            if (self.Cast<IStrField>().Value.ToUpperInvariant().StartsWith("E", StringComparison.Ordinal))
            {
                self.SendInvalidError(CPSErrorCodes.InvalidData_Dec);
                return false;
            }

            return true;
        }

        [HostNode(HostingType.Valid, "MDCSYS_PRMID")]
        public static bool PrimaryID_Hex_Valid3(INode self)
        {
            // Three separate validity rules are hosted on MDCSYS_PRMID, each sending its own error
            // code. A value shorter than four characters, such as "12A", fails here.
            if (self.Cast<IStrField>().Value.Length < 4)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidData_Len);
                return false;
            }

            return true;
        }

        [HostNode(HostingType.Valid, "MDCSYS_PRMID")]
        public static bool PrimaryID_Hex_Valid2(INode self)
        {
            // All returns true for an empty sequence, so an empty value fails this check as well
            // as the length check, while "0000" fails only here.
            if (self.Cast<IStrField>().Value.All(c => c == '0'))
            {
                self.SendInvalidError(CPSErrorCodes.InvalidData_Val);
                return false;
            }

            return true;
        }

        [HostNode(HostingType.Editable, "MDCSYS_PRMID", ProgramModes.CpsMode)]
        public static bool PrimaryID_Hex_Editable(INode self)
        {
            var toggleWideIDCheck = self.GetSiblingNotNull<IBoolField>("MDCSYS_TOGGLE_RADIO_WIDE_ID");

            // In CPS mode the primary ID can be edited only while the radio-wide ID toggle is off.
            return !toggleWideIDCheck.Value;
        }

        [HostNode(HostingType.Valid, "MDCSYS_GRPID")]
        public static bool MDCSYS_GRPID_Valid(INode self)
        {
            // Group IDs need at least three characters, one fewer than primary IDs; "1A" is
            // rejected with Id_Invalid.
            if (self.Cast<IStrField>().Value.Length < 3)
            {
                self.SendInvalidError(CPSErrorCodes.Id_Invalid);
                return false;
            }

            return true;
        }

        [HostNode(HostingType.Editable, "MDCSYS_PTTSTTYPE")]
        [ProductCPVersion(Product = CommonDBConstants.ProductFamily.APX_MultiMode)]
        public static bool PTTSidetone_Mat_Editable(INode self)
        {
            var isEditable = false;

            var parent = self.GetSiblingNotNull<IListField>("MDCSYS_PTTIDTYPE");

            // The sidetone type is editable only when the PTT ID type is PREONLY or PREANDPOST;
            // any other value locks it.
            if (parent.Value == MDCSYS_PTTIDTYPE_Lov.PREONLY.Key
                || parent.Value == MDCSYS_PTTIDTYPE_Lov.PREANDPOST.Key)
            {
                isEditable = true;
            }
            else
            {
                isEditable = false;
            }

            return isEditable;
        }

        [HostNode(HostingType.Editable, "MDCSYS_EMGRM")]
        public static bool EmergencyRemoteMonitorDecode_Par_Editable(INode self)
        {
            var status = false;

            // Editability is the inverse of the remote monitor decode flag: while MDCSYS_RMDECEN
            // is on, this field is locked and the setter below forces it on.
            if (!IsRemoteMonitorDecodeEnabled(self))
            {
                status = true;
            }
            else
            {
                status = false;
            }

            return status;
        }

        [HostNode(HostingType.PassiveValueSetter, "MDCSYS_EMGRM")]
        public static void EmergencyRemoteMonitorDecode_Par_ValueSetter(INode self)
        {
            // When decode is off, the value is left as it stands.
            if (IsRemoteMonitorDecodeEnabled(self))
            {
                self.Cast<IBoolField>().Value = true;
            }

        }

        /// <summary>
        /// Shared by the editable and setter rules so that both read the same sibling flag.
        /// </summary>
        private static bool IsRemoteMonitorDecodeEnabled(INode self)
        {
            var remoteMonDecParent = self.GetSiblingNotNull<IBoolField>("MDCSYS_RMDECEN");

            return remoteMonDecParent.Value;
        }

        [HostNode(HostingType.Editable, "MDCSYS_REPACPRETM")]
        public static bool RepeaterAccessPretime_ms_Par_Editable(INode self)
        {
            var status = false;
            var ractypeParValue = self.GetSiblingNotNull<IListField>("MDCSYS_RACTYPE").Value;
            // The pretime is editable only for the AUTO repeater access type.
            if (ractypeParValue == MDCSYS_RACTYPE_Lov.AUTO.Key)
            {
                status = true;
            }
            else
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Every listed emergency field is editable only for the three alarm types accepted by
        /// IsAlarmTypeRegularOrSilent. Several of these fields also host a second Editable rule
        /// further down.
        /// </summary>
        [HostNode(HostingType.Editable, "MDCSYS_EMGCYTYPE")]
        [HostNode(HostingType.Editable, "MDCSYS_MDCEMRSKYRVT")]
        [HostNode(HostingType.Editable, "MDCSYS_MDCEMRSTKRVTALT")]
        [HostNode(HostingType.Editable, "MDCSYS_IMPLTRET")]
        [HostNode(HostingType.Editable, "MDCSYS_PLTRET")]
        [HostNode(HostingType.Editable, "MDCSYS_EMHOTMICCLCNT")]
        [HostNode(HostingType.Editable, "MDCSYS_EMHOTMICTXDUR")]
        [HostNode(HostingType.Editable, "MDCSYS_EMHOTMICRXDUR")]
        [HostNode(HostingType.Editable, "MDCSYS_MDCEMGCYADECEN")]
        [HostNode(HostingType.Editable, "MDCSYS_MDCEMGCYPERS_Zone")]
        [HostNode(HostingType.Editable, "MDCSYS_MDCEMGCYPERS")]
        [HostNode(HostingType.Editable, "MDCSYS_EMGCYPTTSTEN")]
        [HostNode(HostingType.Editable, "MDCSYS_EMGCYLMTPTIME")]
        public static bool Mode_Editable(INode self)
        {
            if (IsAlarmTypeRegularOrSilent(self))
            {
                return true;
            }

            return false;
        }

        [HostNode(HostingType.Valid_ItemValue, "MDCSYS_EMGCYTYPE")]
        [ProductCPVersion(Product = CommonDBConstants.ProductFamily.APX_MultiMode)]
        public static bool Mode_Valid_Item(INode self, string itemValue)
        {
            // For APX_MultiMode, every list item except EMERCALRWITHVOICE is accepted; choosing
            // that item sends AUTO_SET_ERR.
            if (itemValue != MDCSYS_EMGCYTYPE_Lov.EMERCALRWITHVOICE.Key)
            {
                return true;
            }

            self.SendInvalidError(CPSErrorCodes.AUTO_SET_ERR);
            return false;
        }

        private static bool IsAlarmTypeRegularOrSilent(INode mdcField)
        {
            //To get current Emergency Alarm type field value
            var emgCyAlarmTypeValue = mdcField.GetSiblingNotNull<IListField>("MDCSYS_EMGCYATYPE").Value;
            // Three values qualify: REGULAR, SILENT and SILENTWTHVCE. Any other alarm type returns
            // false and locks or clears the dependent fields.
            if (emgCyAlarmTypeValue == MDCSYS_EMGCYATYPE_Lov.REGULAR.Key
                || emgCyAlarmTypeValue == MDCSYS_EMGCYATYPE_Lov.SILENT.Key
                || emgCyAlarmTypeValue == MDCSYS_EMGCYATYPE_Lov.SILENTWTHVCE.Key)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Description:
        ///      Makes Sticky Revert field enabled/disabled for an
        ///      Emergency only
        /// </summary>
        [HostNode(HostingType.Editable, "MDCSYS_MDCEMRSKYRVT")]
        public static bool StickyRevert_Editable(INode self)
        {
            var mdcEmgCyPers = self.GetSiblingNotNull<IRefField>("MDCSYS_MDCEMGCYPERS");

            // Sticky revert needs an emergency revert personality, so the NONE value locks it.
            if (mdcEmgCyPers.Value == MDCSYS_MDCEMGCYPERS_Lov.NONE.Key)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Description:
        ///      Makes Sticky Revert Alert field enabled/disabled for an
        ///      Emergency only
        /// </summary>
        [HostNode(HostingType.Editable, "MDCSYS_MDCEMRSTKRVTALT")]
        public static bool StickyRevertAlert_Editable(INode self)
        {
            var mdcEmgCyStickyRevertEnable = self.GetSiblingNotNull<IBoolField>("MDCSYS_MDCEMRSKYRVT");

            // The alert follows the sticky revert flag directly and is editable only while that
            // flag is on.
            if (mdcEmgCyStickyRevertEnable.Value)
            {
                return true;
            }

            return false;
        }

        [HostNode(HostingType.Editable, "MDCSYS_PLTRET")]
        public static bool PoliteRetries_Editable(INode self)
        {
            var mdcEmgCyAlarmType = self.GetSiblingNotNull<IListField>("MDCSYS_EMGCYTYPE");

            // Polite retries and the three hot-mic fields are complementary: EMERCALRWITHVOICE
            // locks this field and unlocks the others, and any other type does the reverse.
            if (mdcEmgCyAlarmType.Value == MDCSYS_EMGCYTYPE_Lov.EMERCALRWITHVOICE.Key)
            {
                return false;
            }

            return true;
        }

        [HostNode(HostingType.Editable, "MDCSYS_EMHOTMICCLCNT")]
        [HostNode(HostingType.Editable, "MDCSYS_EMHOTMICTXDUR")]
        [HostNode(HostingType.Editable, "MDCSYS_EMHOTMICRXDUR")]
        public static bool Cycles_Editable(INode self)
        {
            var mdcEmgCyAlarmType = self.GetSiblingNotNull<IListField>("MDCSYS_EMGCYTYPE");

            if (mdcEmgCyAlarmType.Value == MDCSYS_EMGCYTYPE_Lov.EMERCALRWITHVOICE.Key)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Description:
        ///   This PP field is used to set DISABLE ON SCAN ENABLE.
        /// </summary>
        [HostNode(HostingType.PassiveValueSetter, "MDCSYS_DOSEN")]
        public static void DOSEN_ValueSetter(INode self)
        {
            var dosautomutedurField = self.GetSiblingNotNull<IIntegerField>("MDCSYS_DOSAUTOMUTEDUR");

            // Example: an auto-mute duration of 0 clears the flag, while 5 or any other nonzero
            // value, negative included, sets it.
            if (dosautomutedurField.Value == 0)
            {
                self.Cast<IBoolField>().Value = false;
            }
            else
            {
                self.Cast<IBoolField>().Value = true;
            }
        }

        [HostNode(HostingType.Valid_PrependValue, "MDCSYS_MDCEMGCYPERS")]
        public static bool RevertChannel_PrependValid(INode self, string itemValue)
        {
            // NONE is refused as the revert personality while the alarm type is one of the three
            // accepted types, so those types need a real channel.
            if ((itemValue == MDCSYS_MDCEMGCYPERS_Lov.NONE.Key) && IsAlarmTypeRegularOrSilent(self))
            {
                self.SendInvalidError(CPSErrorCodes.EMergRVTPER_VALUE_ERROR);
                return false;
            }

            return true;
        }

        [HostNode(HostingType.PassiveValueSetter, "MDCSYS_MDCEMGCYPERS")]
        public static void RevertChannel_ValueSetter(INode self)
        {
            // For any other alarm type the personality is forced to NONE, which the prepend check
            // above accepts in that case.
            if (!IsAlarmTypeRegularOrSilent(self))
            {
                self.Cast<IRefField>().Value = MDCSYS_MDCEMGCYPERS_Lov.NONE.Key;
            }
        }

        [HostNode(HostingType.PassiveValueSetter, "MDCSYS_MDCEMGCYPERS_Zone")]
        public static void RevertChannel_Zone_ValueSetter(INode self)
        {
            // The zone reference is cleared to NONE under the same condition as the personality,
            // keeping the pair consistent.
            if (!IsAlarmTypeRegularOrSilent(self))
            {
                self.Cast<IRefField>().Value = MDCSYS_MDCEMGCYPERS_Lov.NONE.Key;
            }
        }
    }
}
