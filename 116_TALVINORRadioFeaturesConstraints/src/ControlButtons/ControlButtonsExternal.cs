/*
 * Holds the validation and visibility rules for the control-button settings. Most rules check a
 * function value proposed for a button's short or long press and reject it when a prerequisite in
 * another record set is off: GNSS, Bluetooth feature flags and options, the text-to-speech
 * announcement type, Wi-Fi capability, the option-board flag or voice-control priority. One rule
 * requires the long-press duration to be greater than the short-press duration, and one shows or
 * hides the keypad-lock option. Each rule that rejects a value first calls SendInvalidError with
 * its own CPSErrorCodes entry, then returns false; any value the rule does not name returns true.
 * The rules share no state: each reads the other settings through Create*Fields helpers or
 * GetRecSetOfTopLevel on the node it is given.
 */
using System;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Constraints.GeneralSettings.Assist;
using TALVINOR.RadioFeatures.Constraints.Network.Assist;
using TALVINOR.RadioFeatures.Constraints.VirtualOptions.Assist;
using TALVINOR.RadioFeatures.Constraints.VoiceAnnouncement.Assist;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Constraints.Radios.Assist;

namespace TALVINOR.RadioFeatures.Constraints.ControlButtons
{    
    /// <summary>
    /// Static holder of constraint methods, tagged "ControlButtons" at ConstraintLevel.Data. It has
    /// no fields, so calls are independent and their order does not matter. Each method is tied to
    /// its target nodes only through HostNode, ReferSet and ProductCPVersion attributes.
    /// </summary>
    [ConstraintSettingClass("ControlButtons", ConstraintLevel.Data)]
    public static class ControlButtonsExternal
    {
        //Control Buttons - Long Press - Duration (ms) checks that
        //the value is greater than Short Press - Duration (ms)
        [HostNode("Valid", "RC_LONGKEYDUR")]
        [ReferSet("GeneralSettings")]
        public static bool LongPressDuration_ms_Valid(INode self)
        {
            // Uses only the first record of the top-level GeneralSettings set, so the set must
            // hold at least one record when this rule runs.
            var caller = self.GetRecSetOfTopLevel("GeneralSettings")[0];
            // GetFieldNotNull is used for the short-press duration, so the comparison below never
            // reads a missing field.
            var siShortKeyDur = caller.GetFieldNotNull<IIntegerField>("RC_SHRTKEYDUR");
            // The comparison is strict, so equal durations are rejected. For example, short 500
            // and long 500 gives 500 <= 500, which fails. A long press of 1000 passes.
            if (self.Cast<IIntegerField>().Value <= siShortKeyDur.Value)
            {
                // Error 800001 is the duration error. It is sent before returning false, so the
                // caller gets both the message and the result.
                self.SendInvalidError(CPSErrorCodes.ControlButtonsReplaceByConstraintError_800001);
                return false;
            }

            // Reached only when the long-press value is strictly greater than the short-press
            // value.
            return true;
        }

        /// <summary>
        /// These 40 HostNode entries cover the short and long press field of every portable (CBP_)
        /// and mobile (CBM_) button and accessory button. The same list is repeated on most rules
        /// in this class, so a new button field has to be added to each list that should check it.
        /// </summary>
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
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        [ReferSet("GeneralSettings")]
        public static bool GPSONOFF_Valid(INode self, string value)
        {
            // Wraps the node's GeneralSettings data so the GNSS state can be read below.
            var caller = self.CreateGeneralSettingsFields();
            
            // Only the exact, case-sensitive value "GPSONOFF" is blocked, and only while
            // GnssEnabled returns false. When GNSS is enabled, every value passes.
            if((caller.GnssEnabled(false) == false) 
                && (value == "GPSONOFF"))
            {
                // Error 800002 belongs only to the GPS rule, which lets its message be told apart
                // from the other replace-by-constraint errors.
                self.SendInvalidError(CPSErrorCodes.ControlButtonsReplaceByConstraintError_800002);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The R200 entry carries the same 40 field bindings as the T800 Bluetooth rule below. Both
        /// use the Network and Radios sets.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.R200)]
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
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        [ReferSet("Network")]
        [ReferSet("Radios")]
        public static bool BluetoothONOFF_Valid_ParLit(INode self, string itemValue)
        {
            // Delegates unchanged, so R200 and the T800 entry tagged Version "-12.00.00" apply
            // exactly the same Bluetooth rule. A change to the shared private method affects both.
            return BluetoothONOFF_Valid_Legacy(self, itemValue);
        }

        /// <summary>
        /// Same 40 button fields as the other item-value rules. The ProductCPVersion tag at the end
        /// of this list is what separates this entry from the R280 variant further down.
        /// </summary>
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
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        [ReferSet("Network")]
        [ReferSet("Radios")]
        [ProductCPVersion(Product = ProductFamily.T800,Version ="-12.00.00")]
        public static bool BluetoothONOFF_Valid(INode self, string itemValue)
        {
            // Shares the private rule with the R200 wrapper above.
            return BluetoothONOFF_Valid_Legacy(self, itemValue);
        }

        /// <summary>
        /// Blocks four Bluetooth functions when either of two conditions holds: network
        /// PermanentDiscoverable is set, or the radio's BTFeatureBitChecked is false. For example,
        /// with PermanentDiscoverable false and the bit checked, the outer test fails and every
        /// value returns true. With PermanentDiscoverable true, "BLUTTHCNN" is rejected.
        /// </summary>
        private static bool BluetoothONOFF_Valid_Legacy(INode self, string itemValue)
        {
            // The network fields are read before the radio identity fields. Because ||
            // short-circuits, the radio identity fields are not read when PermanentDiscoverable is
            // already true.
            if (self.CreateNetworkFields().PermanentDiscoverable
                || !self.CreateRadioIdentityFields().BTFeatureBitChecked)
            {
                // The four names are matched exactly and are case-sensitive. Any other function
                // value, including other Bluetooth-looking ones, passes.
                if ((itemValue == "BLUTTHCNN") ||
                    (itemValue == "BLUTTHDCNN") ||
                    (itemValue == "BLUTTHDISCTOG") ||
                    (itemValue == "BLUTTHHEADAUDSWCH"))
                {
                    // Error 800003 is shared by every Bluetooth rule in this class, the legacy and
                    // R280 variants included.
                    self.SendInvalidError(CPSErrorCodes.ControlButtonsReplaceByConstraintError_800003);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Bound to T800 with Version "12.00.00" and to R280. Unlike the shared private rule, it
        /// also reads the VirtualRadioOptions set.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.T800, Version = "12.00.00")]
        [ProductCPVersion(Product = ProductFamily.R280)]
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
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        [ReferSet("Network")]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioOptions")]
        public static bool BluetoothONOFF_Valid_Par_R280(INode self, string itemValue)
        {
            // The virtual options are read once, up front, for every value, even values that no
            // branch below checks.
            IVirtualOptionsFields vo = self.CreateVirtualOptionsFields();
            // This flag alone is enough, together with the Bluetooth prerequisites, for the three
            // connect, disconnect and discover functions. It plays no part in the headset switch.
            var optsBlueToothDataServiceEnabled = vo.OptionsDataServicesviaBluetoothEnabled;
            // This flag satisfies both branches. It is the only option accepted for
            // "BLUTTHHEADAUDSWCH".
            var optsBlueToothHeadsetHotspotEnabled = vo.OptionsBluetoothAudioAndRadioProgrammingEnabled;

            // Unlike the legacy rule, this one states the conditions that allow a value, and
            // rejects when they are not met. Take PermanentDiscoverable false, the bit checked,
            // data services on and audio off: "BLUTTHCNN" passes, but "BLUTTHHEADAUDSWCH" is
            // rejected with 800003.
            if ((itemValue == "BLUTTHCNN")
                || (itemValue == "BLUTTHDCNN")
                || (itemValue == "BLUTTHDISCTOG"))
            {
                // the above three functions need BT FDs configured and BT V.O set enabled
                if (!self.CreateNetworkFields().PermanentDiscoverable
                    && (self.CreateRadioIdentityFields().BTFeatureBitChecked)
                    && (optsBlueToothDataServiceEnabled || optsBlueToothHeadsetHotspotEnabled))
                {
                    // All three prerequisites hold, so the value is accepted without sending an
                    // error.
                    return true;
                }

                // Reached when any prerequisite is missing, including the case where neither
                // Bluetooth option is enabled.
                self.SendInvalidError(CPSErrorCodes.ControlButtonsReplaceByConstraintError_800003);
                // Returns false right after the error, so the headset branch is never reached for
                // these three values.
                return false;
            }
            else if (itemValue == "BLUTTHHEADAUDSWCH")
            {
                // the above function need BT FDs configured and BT headset V.O set enabled
                if (!self.CreateNetworkFields().PermanentDiscoverable
                    && (self.CreateRadioIdentityFields().BTFeatureBitChecked)
                    && optsBlueToothHeadsetHotspotEnabled)
                {
                    // Accepted only when the headset and audio option is on. The data-services
                    // option alone does not reach here.
                    return true;
                }

                // Uses the same 800003 code as the first branch, so the message does not say which
                // option is missing.
                self.SendInvalidError(CPSErrorCodes.ControlButtonsReplaceByConstraintError_800003);
                // The headset switch is rejected here even if the three connect functions would be
                // allowed.
                return false;
            }

            // Any value outside the four Bluetooth names is accepted whatever the Bluetooth
            // settings are.
            return true;
        }

        /// <summary>
        /// Same 40 short and long press fields. This rule carries no ProductCPVersion tag and
        /// references only the VoiceAnnouncement set.
        /// </summary>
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
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        [ReferSet("VoiceAnnouncement")]
        public static bool ReplayTexttoSpeechMessage_Valid(INode self, string value)
        {
            // The announcement type is a string key. It is compared below with the Key of the
            // list-of-values entry, not with a display text.
            string vacType = self.CreateVoiceAnnouncementFields().GetAnnouncementType();
            // Taking the key from the list-of-values entry keeps this comparison in step with how
            // the announcement type is stored.
            var ttsOptionValue = VAC_ANNOUNCEMENTTYPE_Lov.TTS;
            // Any announcement type other than TTS blocks "REPLAYTTSMSG". With TTS selected, every
            // value passes.
            if (vacType != ttsOptionValue.Key && value == "REPLAYTTSMSG")
            {                
                // Error 800005 is specific to the replay-TTS rule.
                self.SendInvalidError(CPSErrorCodes.ControlButtonsReplaceByConstraintError_800005);
                return false;
            }
            // Also reached for every value other than "REPLAYTTSMSG", whatever the announcement
            // type.
            return true;
        }

        /// <summary>
        /// Bound to T800 with Version "11.00.00". The same 40 button fields are listed, and only
        /// the Radios set is referenced.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.T800, Version = "11.00.00")]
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
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        [ReferSet("Radios")]
        public static bool WifiChoice_Valid(INode self, string itemValue)
        {          
            // The capability comes from DeviceRelatedUtil instead of a Create*Fields helper. When
            // it reports false, the two Wi-Fi functions are blocked and all other values pass.
            if ((DeviceRelatedUtil.GetWiFiCapable(self) == false) 
                && ((itemValue == "TOGGLEWIFIONOFF") || (itemValue == "WIFISTATUSANNOUNCEMENT")))
            {
                // Error 800006 covers both Wi-Fi values.
                self.SendInvalidError(CPSErrorCodes.ControlButtonsReplaceByConstraintError_800006);
                return false;
            }
            // A Wi-Fi capable radio accepts both Wi-Fi functions here, and this rule places no
            // further condition on them.
            return true;
        }

        /// <summary>
        /// Same 40 fields, with no ProductCPVersion tag, so the option-board rule is not limited to
        /// one product here.
        /// </summary>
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
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTSHORTPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNSHORT")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        [ReferSet("Radios")]
        public static bool TGOPTBOARD_Valid(INode self, string itemValue)
        {
            // The six option-board values are rejected only while the FD_OBCPB flag on the radio
            // identity is false.
            if (self.CreateRadioIdentityFields().FD_OBCPB == false)
            {
                // Ordinal Equals compares the same way as == on strings in the other rules: exact
                // and case-sensitive. A value such as "TGOPTBOARD7" is not in the list and passes.
                if (itemValue.Equals("TGOPTBOARD1", StringComparison.Ordinal) ||
                    itemValue.Equals("TGOPTBOARD2", StringComparison.Ordinal) ||
                    itemValue.Equals("TGOPTBOARD3", StringComparison.Ordinal) ||
                    itemValue.Equals("TGOPTBOARD4", StringComparison.Ordinal) ||
                    itemValue.Equals("TGOPTBOARD5", StringComparison.Ordinal) ||
                    itemValue.Equals("TGOPTBOARD6", StringComparison.Ordinal))
                {
                    // Error 800007 is sent for any of the six option-board values.
                    self.SendInvalidError(CPSErrorCodes.ControlButtonsReplaceByConstraintError_800007);
                    return false;
                }
            }

            // Reached when the flag is set, or when the value is not one of the six option-board
            // names.
            return true;
        }

        #region Hide/Restore Keypad lock option

        #region RC_KEYPADLOCKOPTION
        /// <summary>
        /// Bound to R280 and to T800 with Version "15.05.00".
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.R280)]
        [ProductCPVersion(Product = ProductFamily.T800, Version = "15.05.00")]
        [HostNode("Visible", "RC_KEYPADLOCKOPTION")]
        [HostNode("Editable", "RC_KEYPADLOCKOPTION")]
        [ReferSet("ControlButtons")]
        [ReferSet("Radios")]
        public static bool RC_KEYPADLOCKOPTION_Visible(INode self)
        {
            // The same method answers both Visible and Editable, so the keypad-lock option is
            // shown and editable exactly when FD_KEYPADLOCKOPTIONENABLE is set. No error is sent
            // when it is hidden.
            return self.CreateRadioIdentityFields().FD_KEYPADLOCKOPTIONENABLE;
        }
        #endregion

        #endregion

        #region R48-154424
        /// <summary>
        /// Only the 20 long-press fields are listed, so voice-control activation is never blocked
        /// on a short press by this rule.
        /// </summary>
        [HostNode("Valid_ItemValue", "CBP_TOPBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_S3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_F2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P1BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P2BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P3BTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_P4BTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYORGBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCY2DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORY3DOTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTLEFTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBP_ACCESSORYFRONTRIGHTLONGPRESSFUNCTION")]
        [HostNode("Valid_ItemValue", "CBM_ACCYNODOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY1DOTBTNLONG")]
        [HostNode("Valid_ItemValue", "CBM_ACCY2DOTBTNLONG")]
        [ReferSet("VoiceAnnouncement")]
        public static bool VoiceControlActivation_Valid(INode self, string value)
        {
            // The priority is read for every value, before it is known whether the value is the
            // one this rule checks.
            string vacPriority = self.CreateVoiceAnnouncementFields().GetVoiceControlPriority();

            // Writing the constant first gives the same case-sensitive string comparison as the
            // other rules.
            if ("VOICECONTROLACTIVATION" == value)
            {
                // Despite its name, this variable holds the DISABLED entry of the voice-control
                // priority list, not a TTS entry.
                var ttsOptionValue = RC_VOICECONTROLPRIORITY_Lov.DISABLED;
                // Rejects activation only when the stored priority key equals DISABLED. Any other
                // priority allows it.
                if (ttsOptionValue.Key == vacPriority)
                {                
                    // Error 800008 is specific to voice-control activation.
                    self.SendInvalidError(CPSErrorCodes.ControlButtonsReplaceByConstraintError_800008);
                    return false;
                }
            }
            // Every value other than "VOICECONTROLACTIVATION" reaches here unchanged.
            return true;
        }
        #endregion
    }
}
