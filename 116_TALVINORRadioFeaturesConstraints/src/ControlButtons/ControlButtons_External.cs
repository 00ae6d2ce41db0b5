/*
 * Validates control-button settings by checking each proposed value against flags and values read
 * from other top-level record sets. Each public method is attached to one or more named fields
 * through HostNode attributes, and the record sets it reads are also listed in its ReferSet
 * attributes. Most checks cover the item value chosen for any of the short- or long-press button
 * slots, and reject only specific action strings when a related setting is off or a capability is
 * missing. A rejection reports a numeric code through SendInvalidError and returns false, and any
 * other value returns true. The last method returns whether a keypad-lock option is shown and
 * editable, not whether a value is valid.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using System;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.ControlButtons
{
    /// <summary>
    /// Static class with no fields, so each check works only from the node passed in and the record
    /// sets reached through GetRecSetOfTopLevel; nothing is carried from one call to the next.
    /// </summary>
    [ConstraintSettingClass(nameof(ControlButtons), ConstraintLevel.Feature)]
    public static class ControlButtons_External
    {
        /// <summary>
        /// Runs as the Valid check of the long-press duration field itself, so self is the field
        /// being validated and is cast straight to an integer field.
        /// </summary>
        [ReferSet("GeneralSettings")]
        [HostNode("Valid", "RC_LONGKEYDUR")]
        public static bool LongPressDuration_ms_Valid(INode self)
        {
            var refSet = self.GetRecSetOfTopLevel("GeneralSettings");
            // The short-press duration is read from the first record of GeneralSettings; only
            // record [0] is consulted, even if the set holds more.
            var shortPressKey = refSet[0].GetField("RC_SHRTKEYDUR") as IIntegerField;
            var longPressDurationField = self as IIntegerField;

            // 检查长按时间必须大于短按时间
            if (longPressDurationField.Value <= shortPressKey.Value)
            {
                // The comparison is strict, so equal durations are rejected: with a short press of
                // 500 and a long press of 500 this error is sent, while a long press of 501
                // passes.
                self.SendInvalidError((CPSErrorCodes)201800001);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Item-value check shared by all 34 button slots (short and long press for each button):
        /// the GPS toggle action may only be assigned while GPS is enabled in GeneralSettings.
        /// </summary>
        [ReferSet("GeneralSettings")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        public static bool GPSONOFF_Valid(INode self, string value)
        {
            var refSet = self.GetRecSetOfTopLevel("GeneralSettings");
            // GPS_GPSEN is read from the first GeneralSettings record each time a button value is
            // checked, so turning GPS off does not by itself revisit values that were already
            // assigned.
            IBoolField GpsField = refSet[0].GetField("GPS_GPSEN") as IBoolField;

            // Both conditions must hold to reject: with GPS enabled every value passes, and with
            // GPS disabled only the exact string "GPSONOFF" is refused.
            if (!GpsField.Value && value == "GPSONOFF")
            {
                self.SendInvalidError((CPSErrorCodes)201800002);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Entry point for the product family given in ProductCPVersion; it adds no rule of its own
        /// and returns the shared Bluetooth check below.
        /// </summary>
        [ReferSet("Network")]
        [ReferSet("Radios")]
        [ProductCPVersion(Product = (CommonDBConstants.ProductFamily)128)]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        public static bool BluetoothONOFF_Valid_ParLit(INode self, string itemValue)
        {
            // The same rule as BluetoothONOFF_Valid applies here, so a change to
            // BluetoothONOFF_Valid_Legacy affects both entry points.
            return BluetoothONOFF_Valid_Legacy(self, itemValue);
        }

        /// <summary>
        /// Second entry point to the shared Bluetooth rule, tagged with the same product family as
        /// BluetoothONOFF_Valid_Par_R280 but with the Version string "-12.00.00" instead of
        /// "12.00.00".
        /// </summary>
        [ReferSet("Network")]
        [ReferSet("Radios")]
        [ProductCPVersion(Product = (CommonDBConstants.ProductFamily)4, Version = "-12.00.00")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        public static bool BluetoothONOFF_Valid(INode self, string itemValue)
        {
            return BluetoothONOFF_Valid_Legacy(self, itemValue);
        }

        /// <summary>
        /// Shared Bluetooth rule: four Bluetooth actions are refused whenever
        /// SURC_BTPERMANENTDISCOVERABLEENABLE in Network is set or RC_BTFTCK in Radios is clear.
        /// </summary>
        private static bool BluetoothONOFF_Valid_Legacy(INode self, string itemValue)
        {
            var perSetConfig = self.GetRecSetOfTopLevel("Network");
            var perSetFeature = self.GetRecSetOfTopLevel("Radios");

            // The local names do not match the fields they read; the logic below depends only on
            // the field names SURC_BTPERMANENTDISCOVERABLEENABLE and RC_BTFTCK, each taken from
            // record [0] of its set.
            IBoolField IsTablet = perSetConfig[0].GetField("SURC_BTPERMANENTDISCOVERABLEENABLE") as IBoolField;
            IBoolField IsDockable = perSetFeature[0].GetField("RC_BTFTCK") as IBoolField;

            // Truth table: with SURC_BTPERMANENTDISCOVERABLEENABLE false and RC_BTFTCK true the
            // block is skipped and every value passes; any other combination, for example both
            // true, leads to the action check.
            if (IsTablet.Value || !IsDockable.Value)
            {
                // Exact, case-sensitive string comparison against four action keys; other values
                // fall through to success even when the Bluetooth condition above holds.
                if (itemValue == "BLUTTHCNN" || itemValue == "BLUTTHDCNN" || itemValue == "BLUTTHDISCTOG" || itemValue == "BLUTTHHEADAUDSWCH")
                {
                    self.SendInvalidError((CPSErrorCodes)201800003);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Stricter Bluetooth rule that also reads VirtualRadioOptions: it needs the same Network
        /// and Radios conditions as the shared rule, and also requires the data-service or SPP
        /// options that apply to each action.
        /// </summary>
        [ReferSet("Network")]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioOptions")]
        [ProductCPVersion(Product = (CommonDBConstants.ProductFamily)4, Version = "12.00.00")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        public static bool BluetoothONOFF_Valid_Par_R280(INode self, string itemValue)
        {
            var perSetConfig = self.GetRecSetOfTopLevel("Network");
            var perSetFeature = self.GetRecSetOfTopLevel("Radios");
            // Only the first VirtualRadioOptions record is used, and its two option flags decide
            // which Bluetooth actions can be enabled.
            var virtualRadiorecord = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];

            IBoolField IsTablet = perSetConfig[0].GetField("SURC_BTPERMANENTDISCOVERABLEENABLE") as IBoolField;
            IBoolField IsDockable = perSetFeature[0].GetField("RC_BTFTCK") as IBoolField;
            IBoolField BTData = virtualRadiorecord.GetField("OPTIONS_CFS_BTDATASERVICE") as IBoolField;
            IBoolField bTHSPP = virtualRadiorecord.GetField("OPTIONS_CFS_BTHSPPAN") as IBoolField;
            // Connect, disconnect and discoverable toggle pass only when the Network and Radios
            // conditions hold and at least one of OPTIONS_CFS_BTDATASERVICE or
            // OPTIONS_CFS_BTHSPPAN is set.
            if (itemValue == "BLUTTHCNN" || itemValue == "BLUTTHDCNN" || itemValue == "BLUTTHDISCTOG")
            {
                if (!IsTablet.Value && IsDockable.Value)
                {
                    // Example: with BTDATASERVICE true and BTHSPPAN false, "BLUTTHCNN" returns
                    // true here, but "BLUTTHHEADAUDSWCH" is rejected in the next block because
                    // that action requires BTHSPPAN itself.
                    if (BTData.Value || bTHSPP.Value)
                    {
                        return true;
                    }
                }
                // Reached when either the Network/Radios pair or both option flags fail; the same
                // error code is used for every failing Bluetooth case, so the message does not say
                // which condition was missing.
                self.SendInvalidError((CPSErrorCodes)201800003);
                return false;

            }
            if (itemValue == "BLUTTHHEADAUDSWCH")
            {
                // Headset audio switch needs OPTIONS_CFS_BTHSPPAN specifically;
                // OPTIONS_CFS_BTDATASERVICE alone does not enable it.
                if (!IsTablet.Value && IsDockable.Value && bTHSPP.Value)
                { return true; }
                self.SendInvalidError((CPSErrorCodes)201800003);
                return false;
            }
            // Values that are not among the four Bluetooth actions are accepted without reading
            // any flag.
            return true;
        }

        /// <summary>
        /// Replay of a text-to-speech message may only be assigned to a button when the
        /// announcement type in VoiceAnnouncement is the TTS entry of its list of values.
        /// </summary>
        [ReferSet("VoiceAnnouncement")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        public static bool ReplayTexttoSpeechMessage_Valid(INode self, string value)
        {
            var perSetVoiceAnnounce = self.GetRecSetOfTopLevel("VoiceAnnouncement");
            IListField acType = perSetVoiceAnnounce[0].GetField("VAC_ANNOUNCEMENTTYPE") as IListField;
            // The list field value is compared with the Key of the TTS list entry; any other
            // announcement type, together with the exact value "REPLAYTTSMSG", is refused, and all
            // other values pass.
            if (acType.Value != VAC_ANNOUNCEMENTTYPE_Lov.TTS.Key && value == "REPLAYTTSMSG")
            {
                self.SendInvalidError((CPSErrorCodes)201800005);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Wi-Fi actions are refused on a button when the radio record does not report Wi-Fi
        /// capability.
        /// </summary>
        [ReferSet("Radios")]
        [ProductCPVersion(Product = (CommonDBConstants.ProductFamily)4, Version = "11.00.00")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        public static bool wifiChoice_Valid(INode self, string itemValue)
        {

            // Capability comes from DeviceRelatedUtil.GetWiFiCapable applied to the first Radios
            // record; when it returns true, no value is rejected by this method.
            if (!DeviceRelatedUtil.GetWiFiCapable(self.GetRecSetOfTopLevel("Radios")[0]))
            {
                // Only these two exact strings are blocked, so any Wi-Fi action added later must
                // be added here to be covered.
                if (itemValue == "TOGGLEWIFIONOFF" || itemValue == "WIFISTATUSANNOUNCEMENT")
                {
                    self.SendInvalidError((CPSErrorCodes)201800006);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Option-board actions need the radio to report FD_OBCPB as set in its first Radios
        /// record.
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_TOPBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        public static bool TGOPTBOARD_Valid(INode self, string itemValue)
        {

            // Ordinal comparison makes the match exact and case-sensitive across the six board
            // actions TGOPTBOARD1 to TGOPTBOARD6; for any other value the Radios set is never
            // read.
            if (itemValue.Equals("TGOPTBOARD1", StringComparison.Ordinal) ||
                itemValue.Equals("TGOPTBOARD2", StringComparison.Ordinal) ||
                itemValue.Equals("TGOPTBOARD3", StringComparison.Ordinal) ||
                itemValue.Equals("TGOPTBOARD4", StringComparison.Ordinal) ||
                itemValue.Equals("TGOPTBOARD5", StringComparison.Ordinal) ||
                itemValue.Equals("TGOPTBOARD6", StringComparison.Ordinal))
            {
                // Record lookup happens only after a board action matched, so values outside the
                // six incur no record-set access.
                var option = self.GetRecSetOfTopLevel("Radios")[0];
                // OptionBoardCapable
                if (!(option.GetField("FD_OBCPB") as IBoolField).Value)
                {
                    // Example: with FD_OBCPB false, "TGOPTBOARD3" reaches this error, while
                    // "TGOPTBOARD7" is not in the list and returns true.
                    self.SendInvalidError((CPSErrorCodes)201800007);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// One method serves both the Visible and the Editable hooks of RC_KEYPADLOCKOPTION, so the
        /// option is shown and editable exactly when FD_KEYPADLOCKOPTIONENABLE is set.
        /// </summary>
        [ReferSet("Radios")]
        [ReferSet("ControlButtons")]
        [HostNode("Visible", "RC_KEYPADLOCKOPTION")]
        [HostNode("Editable", "RC_KEYPADLOCKOPTION")]
        [ProductCPVersion(Product = (CommonDBConstants.ProductFamily)4, Version = "15.05.00")]
        public static bool RC_KEYPADLOCKOPTION_Visible(INode self)
        {
            var result = false;
            // The null-conditional access and the as-cast mean a null first record, a missing
            // field or a field of another type all give null instead of an exception.
            var RC_KEYPADLOCKOPTIONENABLE = self.GetRecSetOfTopLevel("Radios")[0]?.GetField("FD_KEYPADLOCKOPTIONENABLE") as IBoolField;

            // A null field falls back to false via the null-coalescing operator, so the option
            // stays hidden and read-only unless the flag is present and true.
            if (RC_KEYPADLOCKOPTIONENABLE?.Value ?? false)
            {
                result = true;
            }

            return result;
        }
    }
}
